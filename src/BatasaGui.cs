/*
 * Play and pause buttons: pause shows the gambarPaused overlay and sets Time.timeScale to 0, and
 * play hides the overlay and restores 1.
 */
using UnityEngine;

public class BatasaGui : MonoBehaviour {

	public GameObject gambarPaused;
	public Texture2D tombolPlay, tombolPause;

	void Start ()
	{
		gambarPaused.SetActive (false);
	}

	void OnGUI ()
	{
		GUI.backgroundColor = Color.clear;

		if (GUI.RepeatButton (new Rect (Screen.width * 526 / 720, Screen.height * 1190 / 1280, Screen.width * 74 / 720, Screen.height * 74 / 1280), tombolPlay))
		{
			gambarPaused.SetActive (false);
			Time.timeScale = 1.0f;
		}

		// OnGUI keeps running while timeScale is 0, so the play button still responds during a
		// pause.
		if (GUI.RepeatButton (new Rect (Screen.width * 632 / 720, Screen.height * 1190 / 1280, Screen.width * 74 / 720, Screen.height * 74 / 1280), tombolPause))
		{
			gambarPaused.SetActive (true);
			Time.timeScale = 0.0f;
		}
	}
}
