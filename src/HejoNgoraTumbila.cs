/*
 * Moves an enemy along its heading, turns it by fixed angles in tagged trigger zones, fires timed
 * shots and adds kills to stored scores, reading and writing shared flags and scores through
 * PlayerPrefs keys. Each FixedUpdate runs the paired-shot timer, the pattern and flag polling, the
 * end explosion, movement and regular fire, then wraps sudutNye. OnTriggerEnter2D edits sudutNye,
 * and the next step applies it.
 */
using UnityEngine;

public class HejoNgoraTumbila : MonoBehaviour
{
	public int levelDor;
	private int level;
	private int levelEndFlag;
	private int hebatYou;
	private int inyoSudut;
	public int sudutNye;
	private int pattern;
	public GameObject teLor;

	public float kecepaTan = 0.9f;

	private float moveSpeed = 1f;
	public float kokangDor;
	private float saatDor = 14f;

	private float saatBunyi = 10f;

	private int killCount;
	private int score;
	private int bestScore;
	private int killPoints = 1;
	public int rivaPonten = 5;

	public GameObject tarHejo, bomHejoSendiri, kilatHejo, bomHejoSemua;

	private float saatRandom = 5f;

	private bool doubleShot;
	private float doubleShotTimer = 2.3f;
	private bool firstShotPending;

	private bool firstReadDone;
	private int jumlahPelor = 15;


	void Start () 
	{
		// Integer Random.Range excludes 5, so pattern starts as 2, 3 or 4.
		pattern = Random.Range(2,5);
		level = PlayerPrefs.GetInt ("tingKat");
		moveSpeed = PlayerPrefs.GetFloat ("gaSpidi") * kecepaTan; 
			
	}


	void FixedUpdate () 
	{
		// A turn arms this: the first shot fires once the timer falls from 2.3 to 2.1, the second
		// at 0, and then the timer resets. Neither shot uses up jumlahPelor.
		if (doubleShot == true) {
			doubleShotTimer -= Time.deltaTime;
			if (doubleShotTimer <= 2.1f && firstShotPending == true) {
				firstShotPending = false;
				FireShot ();
			}
			if (doubleShotTimer <= 0) {
				doubleShot = false;
				doubleShotTimer = 2.3f;
				FireShot ();
			}
		}

		// From 5 s on, pattern takes the stored value every 4 s. If that value is outside 2 to 4,
		// no turn branch matches.
		saatRandom -= Time.deltaTime;
		if (saatRandom <= 0) {
			pattern = PlayerPrefs.GetInt ("cekRandom");
			saatRandom = 4f;
			}
		// firstReadDone toggles at 3.5 and again at 1.5, so the end flag is read twice per cycle.
		if (saatRandom <= 3.5f && firstReadDone == false) {
			firstReadDone = true;
			levelEndFlag = PlayerPrefs.GetInt ("ngaDat");
			}

			if (saatRandom <= 1.5 && firstReadDone == true) {
				firstReadDone = false;
				levelEndFlag = PlayerPrefs.GetInt ("ngaDat");
			}
		// saatBunyi starts at 10, so the first frame that reads 1111 already passes the 12 check
		// and destroys the object. The reset to 30 skips the 29 check in that frame.
		if (levelEndFlag == 1111) 
		{
			saatBunyi -= Time.deltaTime;
			if (saatBunyi <= 12f) {
				saatBunyi = 30f;
				Instantiate (bomHejoSendiri);
				Instantiate (kilatHejo, transform.position, transform.rotation);
				Destroy (gameObject);
				Instantiate (bomHejoSemua);
			}
			if (saatBunyi <= 29.0f) {
				saatBunyi = 999f;
				Instantiate (bomHejoSendiri);
				Instantiate (bomHejoSemua);
	         	}

		}
		// Rotation is about negative Z. Translate then moves along the rotated local Y, so the
		// object heads where sudutNye points.
		transform.rotation = Quaternion.AngleAxis (sudutNye, new Vector3 (0f, 0f, -2f));
		transform.Translate (new Vector3 (0f, moveSpeed, 0f) * Time.deltaTime);

		saatDor -= Time.deltaTime;
		// The first shot comes after 14 s, and only once the stored level reaches levelDor. There
		// are at most 15 shots, kokangDor apart.
		if (level >= levelDor && saatDor <= 0 && jumlahPelor > 0) {
			saatDor = kokangDor;
			Instantiate (tarHejo);
			Instantiate (teLor, transform.position, transform.rotation);
			jumlahPelor -= 1;
			}

		// Wraps once per step; for example, 300 + 270 = 570 becomes 210.
		if (sudutNye > 360) {
			sudutNye = sudutNye - 360;
		}
		if (sudutNye < 0) {
			sudutNye = sudutNye + 360;
		}
	}

	void FireShot()
	{
		Instantiate (tarHejo);
		Instantiate (teLor, transform.position, transform.rotation);
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		// Each zone tag maps the pattern to a fixed turn. For example, pattern 3 on SohibNe turns
		// a heading of 0 to 90 and, from level 21, arms the paired shot.
		if (other.gameObject.CompareTag ("SohibNe")) {
			if (pattern == 2) {
				sudutNye = sudutNye + 270;
				if (level >= 17) {
					firstShotPending = true;
					doubleShot = true;
				}
			}
			if (pattern == 4) {
				sudutNye = sudutNye - 180;
				if (level >= 14) {
					firstShotPending = true;
					doubleShot = true;
				}
			}
			if (pattern == 3) {
				sudutNye = sudutNye + 90;
				if (level >= 21) {
					firstShotPending = true;
					doubleShot = true;
				}
			}
			}
		if (other.gameObject.CompareTag ("AduHe")) {
			if(pattern == 3) {			
				sudutNye = sudutNye + 270;
                   }
			if (pattern == 2) {
				sudutNye = sudutNye + 90;
                  }
			if (pattern == 4) {
				sudutNye = sudutNye;
			}
		}
		if (other.gameObject.CompareTag ("KanaNi")) {
			if (pattern == 2 || pattern == 4) {
				sudutNye = sudutNye + 90;
                     }
			if (pattern == 3) {
				sudutNye = sudutNye - 180;
			}
		}
		if (other.gameObject.CompareTag ("KiriNe")) {
			if (pattern == 2) {
				sudutNye = sudutNye - 180;
                    }
			if (pattern == 3 || pattern == 4 ) {
				sudutNye = sudutNye + 270;
			}
		}
		if (other.gameObject.CompareTag ("KereNo")) {
			if (pattern == 4) {
				sudutNye = sudutNye + 270;
                    }
			if (pattern == 2) {
				sudutNye = sudutNye + 90;
                  }
			if (pattern == 3) {
				sudutNye = sudutNye - 180;
			}
		}
		if (other.gameObject.CompareTag ("PaGar")) {
			Destroy (gameObject);
			}
		if (other.gameObject.CompareTag ("SontoloYo")) {    
			Destroy (other.gameObject);
			}
		if (other.gameObject.CompareTag ("PeloRE")) {
			Destroy (other.gameObject);
			Destroy (gameObject);
			Instantiate (bomHejoSendiri);
			// Destroy is deferred to the end of the frame, so these Instantiate calls can still
			// read this transform.
			Instantiate (kilatHejo, transform.position, transform.rotation);

			// The read, increment and write are all done here, so SaveScore only rewrites the
			// same values.
			killCount = PlayerPrefs.GetInt ("entehSomprete");
			killCount = killCount + killPoints;
			PlayerPrefs.SetInt ("entehSomprete",killCount);

			score = PlayerPrefs.GetInt ("SioMay");
			score = score + rivaPonten;
			PlayerPrefs.SetInt ("SioMay", score);
			SaveScore ();

		}
		if (other.gameObject.CompareTag ("BeRem")) {
			Destroy (other.gameObject);
			Destroy (gameObject);
			Instantiate (bomHejoSendiri);
			Instantiate (kilatHejo, transform.position, transform.rotation);
			// Writing 2222 to itungTewas makes each LorOgudUih, which polls that key, destroy
			// itself.
			PlayerPrefs.SetInt ("punAbdi",0);
			PlayerPrefs.SetInt ("itungTewas", 2222);
		}
		if (other.gameObject.CompareTag ("BiruSatu")) {
			Destroy (other.gameObject);
		}

	}
	void SaveScore()
	{


		PlayerPrefs.SetInt ("entehSomprete",killCount);

		PlayerPrefs.SetInt ("SioMay", score);


		bestScore = PlayerPrefs.GetInt ("KambingGuling");
		if (score > bestScore) {
			PlayerPrefs.SetInt ("KambingGuling",score);

		}

	}



}
