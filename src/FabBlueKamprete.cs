/*
 * Spawns waves on a timer and manages StartApp ads. Start adds a top banner at 4.4 s and 5.2 s,
 * with a type that depends on the level. Update spawns munculDua and/or munculTiga according to a
 * pattern read from "cekRandom". Every 1.1 s it also derives a per-level count from
 * "entehSomprete"; at 12 that count removes the banner and loads an interstitial.
 */
using UnityEngine;
using StartApp;

public class FabBlueKamprete : MonoBehaviour {

	public GameObject munculDua, munculTiga;

	private int akumulasiTank;
	private int padaLevel;
	private int tankTewas;

	private float saatMuncul = 33.0f;
	private float siklusLahir = 85.0f;
	private int pattern = 4;

	private bool konciPertama;
	private bool konciKedua;
	private float jedaPembacaan = 1.1f;

	void Awake ()
	{
		PlayerPrefs.SetInt ("tewasTank", 0);
		padaLevel = PlayerPrefs.GetInt ("tingKat");
	}
	
	void Start ()
	{
		// Level 2 gets THREED, 3 gets AUTOMATIC, and 4 and above get STANDARD; lower levels get no
		// banner.
		if (padaLevel == 2)
		{
			Invoke ("LansungShowBannerThr", 4.4f);
			Invoke ("LansungShowBannerThr", 5.2f);
		}
		
		if (padaLevel == 3)
		{
			Invoke ("LansungShowBannerAut", 4.4f);
			Invoke ("LansungShowBannerAut", 5.2f);
		}

		if (padaLevel >= 4)
		{
			Invoke ("LansungShowBannerStd", 4.4f);
			Invoke ("LansungShowBannerStd", 5.2f);
		}
	}
	
	void Update ()
	{
		saatMuncul -= Time.deltaTime;

		// Entering the (1.7, 2.0] window reads the pattern and drops the timer to 1.1 s, so the
		// choice is made about 1.1 s before the spawn. A frame longer than 0.3 s can skip the
		// window and keep the previous pattern.
		if (saatMuncul <= 2.0f && saatMuncul > 1.7f)
		{
			pattern = PlayerPrefs.GetInt ("cekRandom");
			saatMuncul = 1.1f;
		}

		if (saatMuncul <= 0.0f && pattern == 3)
		{
			Instantiate (munculTiga);
			saatMuncul = siklusLahir;
		}

		if (saatMuncul <= 0.0f && pattern == 2)
		{
			Instantiate (munculDua);
			Instantiate (munculTiga);
			saatMuncul = 123.0f;
		}
		
		// A pattern other than 2, 3 or 4 spawns nothing and never resets the timer.
		if (saatMuncul <= 0.0f && pattern == 4)
		{
			Instantiate (munculDua);
			saatMuncul = siklusLahir;
		}

		jedaPembacaan -= Time.deltaTime;
		
		if (jedaPembacaan <= 0.0f)
		{
			akumulasiTank = PlayerPrefs.GetInt ("entehSomprete");
			tankTewas = PlayerPrefs.GetInt ("tewasTank");
			// Example: level 3 with "entehSomprete" at 30 gives 30 - 2*12 = 6, which replaces the
			// value read on the line before.
			tankTewas = akumulasiTank - (padaLevel - 1) * 12;
			
			PlayerPrefs.SetInt ("tewasTank", tankTewas);
			
			if (tankTewas == 12 && !konciPertama)
			{
				konciPertama = true;
				Invoke ("BannerDiTelverel", 0.15f);
				Invoke ("BannerDiTelverel", 0.30f);
				Invoke ("BannerDiTelverel", 0.45f);
			}

			if (tankTewas == 12 && !konciKedua)
			{
				konciKedua = true;
				Invoke ("PanggilInterstitial", 1.1f);
				Invoke ("PanggilInterstitial", 1.55f);
			}
			jedaPembacaan = 1.1f;
		}
	}

	void LansungShowBannerThr ()
	{
		StartAppWrapper.init();
		StartAppWrapper.addBanner(StartAppWrapper.BannerType.THREED, StartAppWrapper.BannerPosition.TOP);
	}

	void LansungShowBannerAut ()
	{
		StartAppWrapper.init();
		StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC, StartAppWrapper.BannerPosition.TOP);
	}

	void LansungShowBannerStd ()
	{
		StartAppWrapper.init();
		StartAppWrapper.addBanner(StartAppWrapper.BannerType.STANDARD, StartAppWrapper.BannerPosition.TOP);
	}

	void BannerDiTelverel ()
	{
		StartAppWrapper.removeBanner(StartAppWrapper.BannerPosition.TOP);
	}

	void PanggilInterstitial ()
	{
		StartAppWrapper.init();
		StartAppWrapper.loadAd ();
	}
}
