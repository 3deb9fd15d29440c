/*
 * Draws the game-over play-again and quit buttons, scaled from a 720 by 1280 layout. Play again
 * unloads four scenes and loads scene 0; quit clears nilaiDariOver and exits.
 */
using UnityEngine;

public class OverGui : MonoBehaviour 
{
	public Texture2D tombolQuit;
	public Texture2D tombolPlayLagi;

	private int level;

	void Awake ()
	{
	PlayerPrefs.SetInt ("nilaiDariOver", 0);
		level = PlayerPrefs.GetInt ("tingKat");
	}
	void Start () 
	{
		
	}
	void OnGUI ()
	{
		GUI.backgroundColor = Color.clear;
		// Integer math scales the layout to the screen; for example, on a 1440-wide screen, x =
		// 1440 * 526 / 720 = 1052.
		if (GUI.RepeatButton (new Rect (Screen.width * 526 / 720, Screen.height * 1190 / 1280, Screen.width * 74 / 720, Screen.height * 74 / 1280), tombolPlayLagi)) {
			// Levels 3 and 5, and even levels from 6, set both flags. Level 7 leaves nilaiDariOver
			// at the 0 written in Awake.
			if (level == 3 || level == 5) {
				PlayerPrefs.SetInt ("nilaiDariOver", 88);
				PlayerPrefs.SetInt ("splashOn", 2020);
              }
			if(level >= 6 && level % 2 == 0){
				
				PlayerPrefs.SetInt ("nilaiDariOver", 88);
				PlayerPrefs.SetInt ("splashOn", 2020);
					}
			UnityEngine.SceneManagement.SceneManager.UnloadScene ("FUNNY_TANK_DE11");
			UnityEngine.SceneManagement.SceneManager.UnloadScene ("Lari_Sia");
			UnityEngine.SceneManagement.SceneManager.UnloadScene ("Uber_Maneh");
			UnityEngine.SceneManagement.SceneManager.UnloadScene ("Empat_Over");

			
			UnityEngine.SceneManagement.SceneManager.LoadScene (0);
			}
		if (GUI.RepeatButton (new Rect (Screen.width * 632 / 720, Screen.height * 1190 / 1280, Screen.width * 74 / 720, Screen.height * 74 / 1280), tombolQuit)) {
			PlayerPrefs.SetInt ("nilaiDariOver", 0);
			Application.Quit ();
		}
		
	}
}
