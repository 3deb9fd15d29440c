/*
 * Polls "ngaDat" every 0.9 s. Once it reads 1111, the object slides along local y at -1.75 units/s
 * and beforeTutup appears 1.6 s later. On levels 2, 4, 7 and 9 a StartApp interstitial follows
 * after 6.9 s.
 */
using UnityEngine;
using StartApp;

public class CloseTheDoor : MonoBehaviour {

	public GameObject beforeTutup;

	public int pasGanti;
	private float slideSpeed = -1.75f;

	private float pollDelay = 0.9f;
	private bool closing;
	private int level;

	void Start ()
	{
		beforeTutup.SetActive (false);
		level = PlayerPrefs.GetInt ("tingKat");
	}
	
	void Update ()
	{
		pollDelay -= Time.deltaTime;
		if (pollDelay <= 0.0f)
		{
			pasGanti = PlayerPrefs.GetInt ("ngaDat");
			pollDelay = 0.9f;
		}

		// The closing flag makes these calls schedule only once.
		if (pasGanti == 1111 && !closing)
		{
			closing = true;
			Invoke ("ditelatinTutupnya", 1.6f);
			if (level == 2 || level == 4 || level == 7 || level == 9)
			{
				Invoke ("InterstitialNongol", 6.9f);
			}
		}

		if (pasGanti == 1111)
		{
			transform.Translate (new Vector3 (0.0f, slideSpeed, 0.0f) * Time.deltaTime);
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
