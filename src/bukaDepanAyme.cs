/*
 * Waits 2.8 seconds, then moves by (spidi, spede) units per second, spawns one mulaiSceno 0.3
 * seconds later through the anakKonci latch, and destroys itself 19.3 seconds after starting.
 */
using UnityEngine;

public class bukaDepanAyme : MonoBehaviour
{
    public GameObject mulaiSceno;
    private bool anakKonci;
    public float spidi = 1.0f;
    public float spede = 1.0f;
    private float timer = 6.3f;

    void Update()
    {
        timer -= Time.deltaTime;

        if(timer <= 3.5f)
        {
            transform.Translate(new Vector3(spidi,spede,0) * Time.deltaTime);
        }

        if(timer <= 3.2f && !anakKonci)
        {
            Instantiate(mulaiSceno);
            anakKonci = true;
        }

        if(timer <= -13.0f)
        {
            PanggilHancur();
        }
    }

    void PanggilHancur()
    {
        Destroy(gameObject);
    }
}
