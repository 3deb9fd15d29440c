/*
 * Runs a three-step respawn cycle and the ammo display. After 5 s lahirPertamaBerem spawns genDut
 * and deleTox and leaves jumlahBerem at 2. Each time another script writes 2222 to "itungTewas",
 * respawnTimer counts down and spawns pemusNah twice along the way. It then either spawns genDut
 * and deleTox again and hides a tank icon, or, with none left, shows game over and swaps scenes.
 * Ammo is polled from "punAbdi" every 0.9 s to drive siKedip and pelorGue.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FabBeremTiga : MonoBehaviour {

	public GameObject fabPaused;
	public Text pelorGue;

	private int jumlahBerem = 3;
	public GameObject pemusNah;
	public GameObject deleTox;
	public GameObject genDut;
	public GameObject tankDua;
	public GameObject tankSatu;

	public GameObject siKedip;

	public GameObject soundOver;
	public GameObject gambarOver;

	private int ammo;
	/// <summary>
	/// 22 means no death is pending, and the countdown only runs while 2222 is read.
	/// </summary>
	private int beremTewas = 22;
	private float respawnTimer = 4.9f;

	private float pollDelay = 0.9f;
	private bool duaKonci, tigaKonci, konciKhusus;

	void Start ()
	{
		fabPaused.SetActive (false);
		PlayerPrefs.SetInt ("punAbdi", 0);
		Invoke ("lahirPertamaBerem", 5.0f);

		Instantiate (pemusNah, transform.position, transform.rotation);
	}
	
	void FixedUpdate ()
	{
		pollDelay -= Time.deltaTime;

		if (pollDelay <= 0.0f)
		{
			ammo = PlayerPrefs.GetInt ("punAbdi");
			pollDelay = 0.9f;

			beremTewas = PlayerPrefs.GetInt ("itungTewas");
		}

		if (beremTewas == 2222)
		{
			respawnTimer -= Time.deltaTime;
		}

		// Each window spans 0.1 s, so with a 0.02 s fixed step pemusNah is created on several
		// steps in a row. The jumlahBerem > 0 check blocks these spawns during the final
		// countdown.
		if (respawnTimer <= 3.6f && respawnTimer >= 3.5f && jumlahBerem > 0)
		{
			Instantiate (pemusNah, transform.position, transform.rotation);
		}

		if (respawnTimer <= 2.2f && respawnTimer >= 2.1f && jumlahBerem > 0)
		{
			Instantiate (pemusNah, transform.position, transform.rotation);
		}

		if (jumlahBerem == 2 && respawnTimer <= 0.0f && !duaKonci && beremTewas == 2222)
		{
			respawnTimer = 4.9f;
			duaKonci = true;
			Instantiate (genDut, transform.position, transform.rotation);
			beremTewas = 22;
			PlayerPrefs.SetInt ("itungTewas", 22);
			jumlahBerem = 1;
			Instantiate (deleTox, transform.position, transform.rotation);
			PlayerPrefs.SetInt ("punAbdi", 0);
			tankDua.SetActive (false);
		}

		if (jumlahBerem == 1 && respawnTimer <= 0.0f && !tigaKonci && beremTewas == 2222)
		{
			respawnTimer = 4.0f;
			tigaKonci = true;
			beremTewas = 22;
			PlayerPrefs.SetInt ("itungTewas", 22);
			jumlahBerem = 0;
			PlayerPrefs.SetInt ("punAbdi", 0);
			tankSatu.SetActive (false);
			Instantiate (genDut, transform.position, transform.rotation);
			Instantiate (deleTox, transform.position, transform.rotation);
		}

		// This branch does not check beremTewas. After the last respawn the timer sits at 4.0
		// until the next death writes 2222, and game over then fires 4 s later.
		if (jumlahBerem == 0 && respawnTimer <= 0.0f && !konciKhusus)
		{
			fabPaused.SetActive (false);
			
			Instantiate (gambarOver);
			Instantiate (soundOver);

			konciKhusus = true;

			// Setting -5 and 555 puts every branch above out of reach, so game over runs only
			// once.
			jumlahBerem = -5;
			respawnTimer = 555.0f;
			beremTewas = 22;
			PlayerPrefs.SetInt ("itungTewas", 22);
			PlayerPrefs.SetInt ("punAbdi", 0);

			SceneManager.UnloadScene ("Lari_Sia");
			SceneManager.UnloadScene ("Uber_Maneh");
			SceneManager.LoadScene (4, LoadSceneMode.Additive);

			Invoke ("Sompreti", 5.6f);
			Invoke ("Sompreti", 6.4f);
		}

		if (ammo > 0)
		{
			siKedip.SetActive (true);
		}
		if (ammo <= 0)
		{
			siKedip.SetActive (false);
		}

		if (ammo > 0)
		{
			pelorGue.text = ammo.ToString ();
		}

		if (ammo <= 0)
		{
			pelorGue.text = "  ";
		}
	}

	void lahirPertamaBerem ()
	{
		Instantiate (pemusNah, transform.position, transform.rotation);
		respawnTimer = 4.9f;
		Instantiate (genDut, transform.position, transform.rotation);
		beremTewas = 22;
		PlayerPrefs.SetInt ("itungTewas", 22);
		jumlahBerem = 2;
		Instantiate (deleTox, transform.position, transform.rotation);
		PlayerPrefs.SetInt ("punAbdi", 0);
		fabPaused.SetActive (true);
	}

	void Sompreti ()
	{
		SceneManager.UnloadScene ("Lari_Sia");
		SceneManager.UnloadScene ("Uber_Maneh");
	}
}
