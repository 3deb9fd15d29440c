/*
 * Mirrors two saved integers, the PlayerPrefs keys "SioMay" and "KambingGuling", into the
 * itungText and menangText labels, once in Awake and then about every 0.7 seconds from Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class TekSkorTelverel : MonoBehaviour
{
    private int itungSiomay;
    private int kambingHebat;

    public Text itungText;
    public Text menangText;

    private float jedaBaca = 0.7f;

    void Awake()
    {    
        itungSiomay = PlayerPrefs.GetInt("SioMay");
        itungText.text = itungSiomay.ToString();

        kambingHebat = PlayerPrefs.GetInt("KambingGuling");
        menangText.text = kambingHebat.ToString();      
    }

    void Update()
    {
        // Counting down by frame time means values written by other scripts appear here within
        // about 0.7 seconds.
        jedaBaca -= Time.deltaTime;
        if(jedaBaca <= 0)
        {
            itungSiomay = PlayerPrefs.GetInt("SioMay");
            itungText.text = itungSiomay.ToString();

            kambingHebat = PlayerPrefs.GetInt("KambingGuling");
            menangText.text = kambingHebat.ToString();

            jedaBaca = 0.7f;
        }       
    }
}
