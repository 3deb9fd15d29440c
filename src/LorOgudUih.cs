using UnityEngine;

public class LorOgudUih : MonoBehaviour
{
	private float gaSo = 1f;
	private float spiDi = 2.85f;
	private float kaliDulu;
	/// <summary>
	/// Prefs are polled every 0.4 seconds, so removal can lag a player death by up to that long.
	/// </summary>
	private float pembacaan = 0.4f;
	private int beremTewas = 22;

	void Start () 
	{

		gaSo = PlayerPrefs.GetFloat ("gaSpidi");
		kaliDulu = gaSo * spiDi;
	
	}
	

	void Update ()
	{				

		transform.Translate (new Vector3 (0f, kaliDulu, 0f) * Time.deltaTime);

		pembacaan -= Time.deltaTime;
		if (pembacaan <= 0) {
			pembacaan = 0.4f;
			beremTewas = PlayerPrefs.GetInt ("itungTewas");
			
		}
		// 2222 is the value written when the player is hit, so every live bullet clears itself.
		if (beremTewas == 2222) {
			Destroy (gameObject);

		}
	}
	void OnTriggerEnter2D (Collider2D tagLain)
	{
		if (tagLain.gameObject.CompareTag ("TemBok")) {
			Destroy (gameObject);
		}
		if (tagLain.gameObject.CompareTag ("LorDuE")) {
			Destroy (gameObject);
			// Opposing bullets destroy each other.
			Destroy (tagLain.gameObject);
		}

	}
}
