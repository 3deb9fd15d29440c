using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VarTwoTelverel : MonoBehaviour
{
	public GameObject gambarError;
    public GameObject gambarBerhasil;

    public int inyoNgadat = 11;

    private int nilaiRoger;
    private int acaKadut;
    private int renDi;

    private bool inyoNgamuk;
    private bool gembokSatu;
    private bool gembokDua;

    //******* ==> untuk level

    private float gasoSpodo = 1.0f;
    private int tumBuh = 12;
    private int lePel = 1;

    public int batasTukul = 5;
    private int tuKul = 1;

    private float saatRendi = 5.0f;

	/// <summary>
	/// Resets the run's shared PlayerPrefs keys on every load, so a new game starts at level 1,
	/// speed 1.0 and score 0.
	/// </summary>
	void Awake()
	{
        PlayerPrefs.SetInt("entehSomprete", 0);
        PlayerPrefs.SetFloat("gaSpidi", 1.0f);
        PlayerPrefs.SetInt("giliRan", 1);
        PlayerPrefs.SetInt("ngaDat", 11);
        PlayerPrefs.SetInt("punAbdi", 0);
        PlayerPrefs.SetInt("SioMay", 0);
        PlayerPrefs.SetInt("tingKat", 1);
        PlayerPrefs.SetInt("bonusNilai", 33);

        acaKadut = Random.Range(2, 5);
        PlayerPrefs.SetInt("cekRandom", acaKadut);

        gambarError.SetActive(false);
        gambarBerhasil.SetActive(false);
    }

	void Start()
	{
        Invoke("PanggilPertama",6.8f);
        Invoke("LariLagu", 12.6f);
    }

	void Update()
	{
        saatRendi -= Time.deltaTime;

        //################# ==> untuk RANDOM

        if (saatRendi <= 2.6f && !gembokSatu)
        {
            // The timer starts at 5 and restarts at 3, so each 3-second cycle picks a value in
            // 2..4 at 2.6 s and stores it at 1.2 s.
            gembokSatu = true;
            gembokDua = false;
            Invoke("BikinRandom", 0.2f);
            BikinRandom();
        }

        if (saatRendi <= 1.2f && !gembokDua)
        {
            gembokDua = true;
            Invoke("SimpanRandom", 0.3f);
            SimpanRandom();
        }

        if (saatRendi <= 0)
        {
            saatRendi = 3.0f;
            gembokSatu = false;
        }


        // The score is read only twice per cycle; leveling sees only these reads.
        if (saatRendi <= 2.5f && !inyoNgamuk)
        {
            inyoNgamuk = true;
            nilaiRoger = PlayerPrefs.GetInt("entehSomprete");
        }

        if (saatRendi <= 1.0f && inyoNgamuk)
        {
            inyoNgamuk = false;
            nilaiRoger = PlayerPrefs.GetInt("entehSomprete");            
        }

        //#########  ==> untuk LEVELING

        if (nilaiRoger >= tumBuh && inyoNgadat == 11)
        {
            // 1111 locks leveling until ProgDua restores 11 nine seconds later, so a score past
            // several thresholds still rises one level per unlock.
            inyoNgadat = 1111;
            PlayerPrefs.SetInt("ngaDat", inyoNgadat);

            tumBuh += 12;
            // The threshold steps by 12: reaching 12 makes tumBuh 24 and the level 2.
            lePel = tumBuh / 12;
            PlayerPrefs.SetInt("tingKat", lePel);

            // Level 5 and every level from 7 check the connection.
            if (lePel == 5 || lePel >= 7)
            {
                Invoke("alvinoGalak", 4.6f);
            }

            if (lePel >= 13)
            {
                gambarBerhasil.SetActive(true);
                Invoke("empatPuluh", 7.9f);
            }

            // Speed compounds by 0.5% per level: 1.005 after one, about 1.010 after two.
            gasoSpodo *= 1.005f;
            PlayerPrefs.SetFloat("gaSpidi", gasoSpodo);

            tuKul++;
            if (tuKul > batasTukul)
            {
                tuKul = 1;
            }
            PlayerPrefs.SetInt("giliRan", tuKul);

            Invoke("ProgDua", 9.0f);
        }       
    }

    void PanggilPertama()
    {
        SceneManager.LoadScene(1, LoadSceneMode.Additive);
    }

    void ProgDua()
    {
        SceneManager.UnloadScene("Lari_Sia");
        SceneManager.UnloadScene("Uber_Maneh");
        SceneManager.UnloadScene("Empat_Over");
        SceneManager.UnloadScene("FUNNY_TANK_DE11");

        PlayerPrefs.SetInt("itungTewas", 22);

        SceneManager.UnloadScene("FUNNY_TANK_DE11");
        SceneManager.UnloadScene("Lari_Sia");
        SceneManager.UnloadScene("Uber_Maneh");
        SceneManager.UnloadScene("Empat_Over");

        PlayerPrefs.SetInt("itungTewas", 22);

        inyoNgadat = 11;
        PlayerPrefs.SetInt("ngaDat", inyoNgadat);


        SceneManager.LoadScene(1, LoadSceneMode.Additive);

        // Levels 2 to 5 load scene 2, levels 6 and up load scene 3.
        if (lePel < 6)
        {
            Invoke("LariLagu", 6.0f);
        }

        if(lePel>5)
        {
            Invoke("UberLagu", 6.0f);
        }               
    }

    void LariLagu()
    {
        SceneManager.LoadScene(2, LoadSceneMode.Additive);
    }

    void UberLagu()
    {
        SceneManager.LoadScene(3, LoadSceneMode.Additive);
    }

    void BikinRandom()
    {
        acaKadut = Random.Range(2, 5);
    }

    void SimpanRandom()
    {
        PlayerPrefs.SetInt("cekRandom", acaKadut);
    }

    void alvinoGalak()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log(" internet  E R R O R ");
            gambarError.SetActive(true);
            // The quit is delayed so the error image stays visible for 2.6 s.
            Invoke("alvinoQuit", 2.6f);
        }
        else
        {
            Debug.Log(" internet  O K ");
        }
    } 

    void alvinoQuit()
    {
        Application.Quit();        
    }

    void empatPuluh()
    {
        PlayerPrefs.SetInt("nilaiDariOver", 88);
            SceneManager.UnloadScene("Lari_Sia");
            SceneManager.UnloadScene("Uber_Maneh");
            SceneManager.UnloadScene("Empat_Over");
            SceneManager.UnloadScene("FUNNY_TANK_DE11");

            // A single-mode load replaces all additive scenes with the menu.
            SceneManager.LoadScene(0);    
    }
}
