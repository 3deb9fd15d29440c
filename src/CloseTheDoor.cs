using UnityEngine;
using StartApp;

/// <summary>
/// Slides down at 1.75 units per second once "ngaDat" reads 1111.
/// </summary>
public class CloseTheDoor : MonoBehaviour {

	public GameObject beforeTutup;

	public int pasGanti;
	private float yeeTurun = -1.75f;

	private float jedaTurun = 0.9f;
	private bool kocideeh;
	private int luvuL;

	void Start ()
	{
		beforeTutup.SetActive (false);
		luvuL = PlayerPrefs.GetInt ("tingKat");
	}
	
	void Update ()
	{
		jedaTurun -= Time.deltaTime;
		if (jedaTurun <= 0.0f)
		{
			// Prefs are polled every 0.9 seconds, so the close can start up to that late.
			pasGanti = PlayerPrefs.GetInt ("ngaDat");
			jedaTurun = 0.9f;
		}

		// The flag keeps the timed calls from being queued more than once.
		if (pasGanti == 1111 && !kocideeh)
		{
			kocideeh = true;
			Invoke ("ditelatinTutupnya", 1.6f);
			// The interstitial shows only after levels 2, 4, 7 and 9.
			if (luvuL == 2 || luvuL == 4 || luvuL == 7 || luvuL == 9)
			{
				Invoke ("InterstitialNongol", 6.9f);
			}
			kocideeh = true;
		}

		if (pasGanti == 1111)
		{
			transform.Translate (new Vector3 (0.0f, yeeTurun, 0.0f) * Time.deltaTime);
		}
	}

	void ditelatinTutupnya ()
	{
		beforeTutup.SetActive (true);
	}

	void InterstitialNongol ()
	{
		StartAppWrapper.init();
		StartAppWrapper.showAd ();
	}
}
