using UnityEngine;

/// <summary>
/// Enemy unit: moves along its heading, turns at marker triggers by a per-unit pattern, fires on a
/// timer and awards score when hit.
/// </summary>
public class HejoNgoraTumbila : MonoBehaviour
{
	public int levelDor;
	private int tingkaTan;
	private int ogudNgantuk;
	private int hebatYou;
	private int inyoSudut;
	public int sudutNye;
	private int acaKo;
	private int ranDe;
	public GameObject teLor;

	private float gasoKcptan = 1f;
	public float kecepaTan = 0.9f;

	private float perkalianDulu = 1f;
	public float kokangDor;
	private float saatDor = 14f;

	private float saatBunyi = 10f;

	private int itungGanti;
	private int itungYee;
	private int kambingMax;
	private int bancengPonten = 1;
	public int rivaPonten = 5;

	public GameObject tarHejo, bomHejoSendiri, kilatHejo, bomHejoSemua;

	private float saatRandom = 5f;

	private bool inyoBos;
	private float tundaSatuDetik = 2.3f;
	private bool abangObong;

	private bool inyoNgamuk;
	private int jumlahPelor = 15;


	void Start () 
	{
		// Random.Range with ints excludes the upper bound, so the pattern is 2, 3 or 4.
		acaKo = Random.Range(2,5);
		ranDe = acaKo;
		gasoKcptan = PlayerPrefs.GetFloat ("gaSpidi");
		tingkaTan = PlayerPrefs.GetInt ("tingKat");
		// Speed is fixed at spawn; a later change to "gaSpidi" does not affect units already
		// alive.
		perkalianDulu = gasoKcptan * kecepaTan; 
			
	}


	void FixedUpdate () 
	{
		if (inyoBos == true) {
			// The double-shot delay runs 2.3 seconds: one shot once 0.2 seconds have passed, a
			// second when it reaches zero.
			tundaSatuDetik -= Time.deltaTime;
			if (tundaSatuDetik <= 2.1f && abangObong == true) {
				abangObong = false;
				balikdantembak ();
			}
			if (tundaSatuDetik <= 0) {
				inyoBos = false;
				tundaSatuDetik = 2.3f;
				balikdantembak ();
			}
		}

		saatRandom -= Time.deltaTime;
		if (saatRandom <= 0) {
			// Every 4 seconds the turn pattern is reread from prefs, replacing the random start
			// value.
			ranDe = PlayerPrefs.GetInt ("cekRandom");
			saatRandom = 4f;
			}
		// The prefs flag is sampled twice per 4-second cycle, at 3.5 and 1.5 seconds remaining.
		if (saatRandom <= 3.5f && inyoNgamuk == false) {
			inyoNgamuk = true;
			ogudNgantuk = PlayerPrefs.GetInt ("ngaDat");
			}

			if (saatRandom <= 1.5 && inyoNgamuk == true) {
				inyoNgamuk = false;
				ogudNgantuk = PlayerPrefs.GetInt ("ngaDat");
			}
		if (ogudNgantuk == 1111) 
		{
			saatBunyi -= Time.deltaTime;
			// saatBunyi starts at 10, so this fires on the first frame the flag reads 1111 and the
			// unit destroys itself.
			if (saatBunyi <= 12f) {
				saatBunyi = 30f;
				Instantiate (bomHejoSendiri);
				Instantiate (kilatHejo, transform.position, transform.rotation);
				Destroy (gameObject);
				Instantiate (bomHejoSemua);
			}
			// Unreachable while saatBunyi starts below 12; it only triggers if saatBunyi begins
			// between 29 and 30.
			if (saatBunyi <= 29.0f) {
				saatBunyi = 999f;
				Instantiate (bomHejoSendiri);
				Instantiate (bomHejoSemua);
	         	}

		}
		Vector3 lorNo = new Vector3 (0f, 0f, -2f);
		transform.rotation = Quaternion.AngleAxis (sudutNye, lorNo);
		transform.Translate (new Vector3 (0f, perkalianDulu, 0f) * Time.deltaTime);

		saatDor -= Time.deltaTime;
		// Units fire only from level levelDor up, and stop after jumlahPelor shots.
		if (tingkaTan >= levelDor && saatDor <= 0 && jumlahPelor > 0) {
			saatDor = kokangDor;
			Instantiate (tarHejo);
			Instantiate (teLor, transform.position, transform.rotation);
			jumlahPelor -= 1;
			}

		// Keeps the angle in 0..360; a single wrap suffices because each turn adds or subtracts at
		// most 270.
		if (sudutNye > 360) {
			sudutNye = sudutNye - 360;
		}
		if (sudutNye < 0) {
			sudutNye = sudutNye + 360;
		}
	}

	void balikdantembak()
	{
		Instantiate (tarHejo);
		Instantiate (teLor, transform.position, transform.rotation);
	}

	void OnTriggerEnter2D (Collider2D obyekLain)
	{
		// Each marker tag maps the pattern to a turn; bursts on "SohibNe" need a higher level for
		// each pattern.
		if (obyekLain.gameObject.CompareTag ("SohibNe")) {
			if (ranDe == 2) {
				sudutNye = sudutNye + 270;
				if (tingkaTan >= 17) {
					abangObong = true;
					inyoBos = true;
				}
			}
			if (ranDe == 4) {
				sudutNye = sudutNye - 180;
				if (tingkaTan >= 14) {
					abangObong = true;
					inyoBos = true;
				}
			}
			if (ranDe == 3) {
				sudutNye = sudutNye + 90;
				if (tingkaTan >= 21) {
					abangObong = true;
					inyoBos = true;
				}
			}
			}
		if (obyekLain.gameObject.CompareTag ("AduHe")) {
			if(ranDe == 3) {			
				sudutNye = sudutNye + 270;
                   }
			if (ranDe == 2) {
				sudutNye = sudutNye + 90;
                  }
			if (ranDe == 4) {
				// Pattern 4 passes "AduHe" markers without turning.
				sudutNye = sudutNye;
			}
		}
		if (obyekLain.gameObject.CompareTag ("KanaNi")) {
			if (ranDe == 2 || ranDe == 4) {
				sudutNye = sudutNye + 90;
                     }
			if (ranDe == 3) {
				sudutNye = sudutNye - 180;
			}
		}
		if (obyekLain.gameObject.CompareTag ("KiriNe")) {
			if (ranDe == 2) {
				sudutNye = sudutNye - 180;
                    }
			if (ranDe == 3 || ranDe == 4 ) {
				sudutNye = sudutNye + 270;
			}
		}
		if (obyekLain.gameObject.CompareTag ("KereNo")) {
			if (ranDe == 4) {
				sudutNye = sudutNye + 270;
                    }
			if (ranDe == 2) {
				sudutNye = sudutNye + 90;
                  }
			if (ranDe == 3) {
				sudutNye = sudutNye - 180;
			}
		}
		if (obyekLain.gameObject.CompareTag ("PaGar")) {
			Destroy (gameObject);
			}
		if (obyekLain.gameObject.CompareTag ("SontoloYo")) {    
			Destroy (obyekLain.gameObject);
			}
		if (obyekLain.gameObject.CompareTag ("PeloRE")) {
			Destroy (obyekLain.gameObject);
			Destroy (gameObject);
			Instantiate (bomHejoSendiri);
			Instantiate (kilatHejo, transform.position, transform.rotation);

			// The read, increment and write are all done here, so PanggilDodol only rewrites the
			// same values.
			itungGanti = PlayerPrefs.GetInt ("entehSomprete");
			itungGanti = itungGanti + bancengPonten;
			PlayerPrefs.SetInt ("entehSomprete",itungGanti);

			itungYee = PlayerPrefs.GetInt ("SioMay");
			itungYee = itungYee + rivaPonten;
			PlayerPrefs.SetInt ("SioMay", itungYee);
			PanggilDodol ();

		}
		if (obyekLain.gameObject.CompareTag ("BeRem")) {
			Destroy (obyekLain.gameObject);
			Destroy (gameObject);
			Instantiate (bomHejoSendiri);
			Instantiate (kilatHejo, transform.position, transform.rotation);
			PlayerPrefs.SetInt ("punAbdi",0);
			// Value 2222 tells the LorOgudUih bullets to remove themselves.
			PlayerPrefs.SetInt ("itungTewas", 2222);
		}
		if (obyekLain.gameObject.CompareTag ("BiruSatu")) {
			Destroy (obyekLain.gameObject);
		}

	}
	/// <summary>
	/// Updates the high score in "KambingGuling" when the current score exceeds it.
	/// </summary>
	void PanggilDodol()
	{


		PlayerPrefs.SetInt ("entehSomprete",itungGanti);

		PlayerPrefs.SetInt ("SioMay", itungYee);


		kambingMax = PlayerPrefs.GetInt ("KambingGuling");
		if (itungYee > kambingMax) {
			PlayerPrefs.SetInt ("KambingGuling",itungYee);

		}

	}



}
