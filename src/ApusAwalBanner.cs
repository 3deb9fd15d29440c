/*
 * Removes the StartApp top banner when the scene starts, and once more 0.1 s later.
 */
using UnityEngine;
using StartApp;

public class ApusAwalBanner : MonoBehaviour {

	void Start ()
	{
		BannerDiDeletex ();
		Invoke ("BannerDiDeletex", 0.1f);
	}

	void Update ()
	{
	}

	void BannerDiDeletex ()
	{
		StartAppWrapper.removeBanner(StartAppWrapper.BannerPosition.TOP);
	}
}
