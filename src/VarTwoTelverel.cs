/*
 * Runs the round flow through shared PlayerPrefs keys: Awake resets them, Start loads scenes 1 and
 * 2 additively, and Update repeats a countdown that picks and publishes a pattern number and reads
 * the kill count. Crossing the kill threshold raises level, speed and stage, and ProgDua later
 * swaps the additive scenes; from level 13 only scene 0 remains loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VarTwoTelverel : MonoBehaviour
{
	public GameObject gambarError;
    public GameObject gambarBerhasil;

    /// <summary>
    /// 11 allows a level-up; Update sets 1111 while one is pending and ProgDua restores 11, so each
    /// threshold crossing counts once.
    /// </summary>
    public int inyoNgadat = 11;

    private int killCount;
    private int pattern;
    private int renDi;

    private bool firstReadDone;
    private bool gembokSatu;
    private bool gembokDua;

    //******* ==> untuk level

    private float speedFactor = 1.0f;
    private int nextLevelKills = 12;
    private int level = 1;

    public int batasTukul = 5;
    private int stage = 1;

    private float randomTimer = 5.0f;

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

        // Random.Range with int bounds excludes the upper bound, so pattern is 2, 3 or 4.
        pattern = Random.Range(2, 5);
        PlayerPrefs.SetInt("cekRandom", pattern);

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
        randomTimer -= Time.deltaTime;

        //################# ==> untuk RANDOM

        if (randomTimer <= 2.6f && !gembokSatu)
        {
            // Each cycle picks a pattern at 2.6 and stores it to "cekRandom" at 1.2; the first
            // cycle starts from 5.0, later ones from 3.0.
            gembokSatu = true;
            gembokDua = false;
            Invoke("BikinRandom", 0.2f);
            BikinRandom();
        }

        if (randomTimer <= 1.2f && !gembokDua)
        {
            gembokDua = true;
            Invoke("SimpanRandom", 0.3f);
            SimpanRandom();
        }

        if (randomTimer <= 0)
        {
            // Restarting at 3.0 gives a three second cycle; gembokDua is cleared at the next pick
            // instead.
            randomTimer = 3.0f;
            gembokSatu = false;
        }


        if (randomTimer <= 2.5f && !firstReadDone)
        {
            // The kill count is read twice per cycle, at 2.5 and at 1.0, as firstReadDone toggles.
            firstReadDone = true;
            killCount = PlayerPrefs.GetInt("entehSomprete");
        }

        if (randomTimer <= 1.0f && firstReadDone)
        {
            firstReadDone = false;
            killCount = PlayerPrefs.GetInt("entehSomprete");            
        }

        //#########  ==> untuk LEVELING

        if (killCount >= nextLevelKills && inyoNgadat == 11)
        {
            inyoNgadat = 1111;
            PlayerPrefs.SetInt("ngaDat", inyoNgadat);

            nextLevelKills += 12;
            // The threshold steps by 12: reaching 12 makes nextLevelKills 24 and the level 2.
            level = nextLevelKills / 12;
            PlayerPrefs.SetInt("tingKat", level);

            // Levels 5 and 7 upward check network reachability 4.6 seconds later and quit if it is
            // unreachable.
            if (level == 5 || level >= 7)
            {
                Invoke("alvinoGalak", 4.6f);
            }

            // Level 13 comes when nextLevelKills becomes 156, on the level-up triggered at 144
            // kills.
            if (level >= 13)
            {
                gambarBerhasil.SetActive(true);
                Invoke("empatPuluh", 7.9f);
            }

            // Compounds by 0.5% per level-up; after 12 the factor is about 1.062.
            speedFactor *= 1.005f;
            PlayerPrefs.SetFloat("gaSpidi", speedFactor);

            stage++;
            // With batasTukul at 5 the stage runs 2, 3, 4, 5, 1, 2 and so on.
            if (stage > batasTukul)
            {
                stage = 1;
            }
            PlayerPrefs.SetInt("giliRan", stage);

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

        // The two tests cover every level once: up to 5 reloads scene 2 after six seconds, 6 and
        // above scene 3.
        if (level < 6)
        {
            Invoke("LariLagu", 6.0f);
        }

        if(level>5)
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
        pattern = Random.Range(2, 5);
    }

    void SimpanRandom()
    {
        PlayerPrefs.SetInt("cekRandom", pattern);
    }

    void alvinoGalak()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log(" internet  E R R O R ");
            gambarError.SetActive(true);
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

            // Without a mode, LoadScene replaces all loaded scenes, leaving scene 0 alone.
            SceneManager.LoadScene(0);    
    }
}
