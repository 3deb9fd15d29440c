/*
 * Drives the player's tank from held on-screen buttons: OnGUI turns each button into a heading and
 * calls JalanLoo to move, or JalanFire to move slower and shoot. Ammo is shared through the
 * PlayerPrefs key "punAbdi". This script writes it on firing, pickups and death, and Update
 * re-reads it every 0.6 s so that changes made elsewhere take effect. Update also destroys the
 * tank once "tingKat" rises above its value at Start. A death is signalled by writing 2222 to
 * "itungTewas".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdaGue : MonoBehaviour {

	public GameObject dodoLolet, buahMoAbis, suaraBerem, bintangBerem;

	private int awalTingkat;
	private int akhirTingkat;

	private float speedScale = 1.05f;
	private float moveSpeed = 1.0f;
	private float fireCooldown = 0.6f;
	private float saatBunyi = 1.0f;
	private float jedaData = 0.6f;

	private int ammo = 5;

	public Texture2D tombolYase;
	public Texture2D tombolYawah;
	public Texture2D tombolKanan;
	public Texture2D tombolKiri;

	public Texture2D dorYase;
	public Texture2D dorYawah;
	public Texture2D dorKanan;
	public Texture2D dorKiri;

	public GameObject ngeCrit;
	private int heading;

	public GameObject tarOgud;
	private int level;

	void Awake ()
	{
		level = PlayerPrefs.GetInt ("tingKat");

		// && binds tighter than ||, so this holds for level 4 or any odd level from 7 up: level 9
		// qualifies and 8 does not. Only these levels get 8 rounds, and only when a network
		// connection is reported; all others keep 5.
		if (level == 4 || level >= 7 && level % 2 == 1)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				Debug.Log (" internet   E  R  R  O  R ");
				ammo = 5;
			}
			else
			{
				Debug.Log (" I N T E R N E T    O  K ");
				ammo = 8;
			}
		}
		// Undoes a pause, since the pause button sets the time scale to 0.
		Time.timeScale = 1.0f;
	}
	
	void Start()
	{
		PlayerPrefs.SetInt ("punAbdi", ammo);

		awalTingkat = PlayerPrefs.GetInt ("tingKat");

		// Example: a stored "gaSpidi" of 2.0 gives 2.1 units per second, while a missing key reads
		// as 0 and leaves the tank unable to move.
		moveSpeed = PlayerPrefs.GetFloat ("gaSpidi") * speedScale;
	}
	
	void Update()
	{
		fireCooldown -= Time.deltaTime;
		saatBunyi -= Time.deltaTime;

		// Low-ammo warning: with 1 or 2 rounds left, buahMoAbis spawns and then repeats at most
		// every 30 s.
		if (ammo <= 2 && ammo > 0 && saatBunyi <= 0.0f)
		{
			saatBunyi = 30.0f;
			Instantiate (buahMoAbis);
		}

		jedaData -= Time.deltaTime;
		if (jedaData <= 0.0f)
		{
			akhirTingkat = PlayerPrefs.GetInt ("tingKat");
			ammo = PlayerPrefs.GetInt ("punAbdi");
			jedaData = 0.6f;
		}

		// A rise in "tingKat" after Start removes this tank, but the check can lag the change by
		// up to 0.6 s.
		if (akhirTingkat > awalTingkat)
		{
			Destroy (gameObject);
		}
	}

	void OnGUI ()
	{
		GUI.backgroundColor = Color.clear;

		// Rects come from a 720×1280 reference layout scaled with integer math, so on a 1080-wide
		// screen x = 1080*319/720 = 478. RepeatButton returns true on every GUI pass while held,
		// so movement continues frame by frame.
		if (GUI.RepeatButton (new Rect (Screen.width * 319 / 720, Screen.height * 919 / 1280, Screen.width * 82 / 720, Screen.height * 82 / 1280), tombolYase))
		{
			heading = 0;
			JalanLoo ();
		}

		if (GUI.RepeatButton (new Rect (Screen.width * 319 / 720, Screen.height * 1105 / 1280, Screen.width * 82 / 720, Screen.height * 82 / 1280), tombolYawah))
		{
			heading = 180;
			JalanLoo ();
		}

		if (GUI.RepeatButton (new Rect (Screen.width * 412 / 720, Screen.height * 1012 / 1280, Screen.width * 82 / 720, Screen.height * 82 / 1280), tombolKanan))
		{
			heading = 90;
			JalanLoo ();
		}

		if (GUI.RepeatButton (new Rect (Screen.width * 226 / 720, Screen.height * 1012 / 1280, Screen.width * 82 / 720, Screen.height * 82 / 1280), tombolKiri))
		{
			heading = 270;
			JalanLoo ();
		}

		if (GUI.RepeatButton (new Rect (Screen.width * 322 / 720, Screen.height * 833 / 1280, Screen.width * 76 / 720, Screen.height * 76 / 1280), dorYase))
		{
			heading = 0;
			JalanFire ();
		}

		if (GUI.RepeatButton (new Rect (Screen.width * 322 / 720, Screen.height * 1196 / 1280, Screen.width * 76 / 720, Screen.height * 76 / 1280), dorYawah))
		{
			heading = 180;
			JalanFire ();
		}

		if (GUI.RepeatButton (new Rect (Screen.width * 504 / 720, Screen.height * 1015 / 1280, Screen.width * 76 / 720, Screen.height * 76 / 1280), dorKanan))
		{
			heading = 90;
			JalanFire ();
		}

		if (GUI.RepeatButton (new Rect (Screen.width * 140 / 720, Screen.height * 1015 / 1280, Screen.width * 76 / 720, Screen.height * 76 / 1280), dorKiri))
		{
			heading = 270;
			JalanFire ();
		}
	}
	
	public void JalanLoo ()
	{
		// Translate works in local space by default, so after this rotation the move along local y
		// always follows the heading.
		transform.rotation = Quaternion.AngleAxis (heading, Vector3.back);
		transform.Translate (new Vector3 (0.0f, moveSpeed, 0.0f) * Time.deltaTime);
	}

	public void JalanFire ()
	{
		transform.rotation = Quaternion.AngleAxis (heading, Vector3.back);
		// Firing moves the tank at 81% of normal speed.
		transform.Translate (new Vector3 (0.0f, moveSpeed * 0.81f, 0.0f) * Time.deltaTime);
		
		if (ammo > 0 && fireCooldown <= 0.0f)
		{
			// Only the first shot waits out the initial 0.6 s; later shots come 0.9 s apart. The
			// count is saved at once so the next poll in Update does not bring back the old value.
			fireCooldown = 0.9f;
			ammo -= 1;
			PlayerPrefs.SetInt ("punAbdi", ammo);
			Instantiate (tarOgud);
			Instantiate (ngeCrit, transform.position, transform.rotation);
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.CompareTag ("BiruSatu"))
		{
			Destroy (other.gameObject);
			Instantiate (dodoLolet);
			ammo = 8;
			PlayerPrefs.SetInt ("punAbdi", ammo);
		}

		if (other.gameObject.CompareTag ("SontoloYo"))
		{
			Destroy (other.gameObject);
		}

		// Destroy takes effect at the end of the frame, so transform.position below still holds
		// the tank's position. FabBeremTiga waits for 2222 in "itungTewas" before it starts its
		// respawn countdown.
		if (other.gameObject.CompareTag ("LorDuE"))
		{
			Destroy (gameObject);
			Destroy (other.gameObject);
			Instantiate (suaraBerem);
			Instantiate (bintangBerem, transform.position, transform.rotation);
			PlayerPrefs.SetInt ("punAbdi", 0);
			PlayerPrefs.SetInt ("itungTewas", 2222);
		}

		if (other.gameObject.CompareTag ("SohibNe"))
		{
			Instantiate (bintangBerem, transform.position, transform.rotation);
		}
	}
}
