/*
 * Moves a projectile along its local Y and destroys it on TemBok, or together with a LorDuE object
 * it hits.
 */
using UnityEngine;

public class LorOgudUih : MonoBehaviour
{
	private float speedScale = 2.85f;
	private float moveSpeed;
	private float pembacaan = 0.4f;
	private int beremTewas = 22;

	void Start () 
	{

		moveSpeed = PlayerPrefs.GetFloat ("gaSpidi") * speedScale;
	
	}
	

	void Update ()
	{				

		transform.Translate (new Vector3 (0f, moveSpeed, 0f) * Time.deltaTime);

		// Polls itungTewas every 0.4 s. Once it reads 2222, which HejoNgoraTumbila writes on BeRem
		// contact, this object destroys itself.
		pembacaan -= Time.deltaTime;
		if (pembacaan <= 0) {
			pembacaan = 0.4f;
			beremTewas = PlayerPrefs.GetInt ("itungTewas");
			
		}
		if (beremTewas == 2222) {
			Destroy (gameObject);

		}
	}
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.CompareTag ("TemBok")) {
			Destroy (gameObject);
		}
		if (other.gameObject.CompareTag ("LorDuE")) {
			Destroy (gameObject);
			Destroy (other.gameObject);
		}

	}
}
