/*
 * Shows a StartApp splash only when "splashOn" holds 2020, then writes 1945 so later runs skip it
 * and resets "nilaiDariOver" to 0; the object destroys itself after 6.9 seconds.
 */
using UnityEngine;

public class pertamoStart : MonoBehaviour
{
    /// <summary>
    /// Longer than the 3.4 second splash delay, so both scheduled calls come before the object is
    /// destroyed.
    /// </summary>
    private float lifetime = 6.9f;

    private int nilaiAd = 1945;

    void Awake()
    {
        // GetInt returns 0 for a missing key, so the initial 1945 is always replaced and an unset
        // key shows no splash.
        nilaiAd = PlayerPrefs.GetInt("splashOn");      
    }

    void Start()
    {
        if (nilaiAd == 2020)
        {
            Invoke("LangsungSplashNongol", 3.2f);
            Invoke("LangsungSplashNongol", 3.4f);        
            PlayerPrefs.SetInt("splashOn", 1945);

            PlayerPrefs.SetInt("nilaiDariOver", 0);
        } 
    }

    void Update()
    {
        lifetime -= Time.deltaTime;

        if(lifetime <= 0)
        {
            PanggilHancur();
            
            // Pushing the timer far out keeps the countdown from reaching zero again.
            lifetime = 7200;
        }
    }

    void LangsungSplashNongol()
    {
        StartApp.StartAppWrapper.init();
        StartApp.StartAppWrapper.SplashConfig splash = new StartApp.StartAppWrapper.SplashConfig();
        StartApp.StartAppWrapper.showSplash(splash
            .setTheme(StartApp.StartAppWrapper.SplashConfig.Theme.OCEAN)
            .setAppName(" FUNNIES TANK  DE 44 S ")                      // Application name shows in upper part of splash screen
            .setLogo("telveRel360DE44s")                            // Name of an image located in "Assets/Plugins/Android/res/drawable" folder
            .setOrientation(StartApp.StartAppWrapper.SplashConfig.Orientation.PORTRAIT)
        );
    }

    void PanggilHancur()
    {
        Destroy(gameObject);
    }
}
