using UnityEngine;

/// <summary>
/// Self-removing overlay that lasts 5.5 seconds, skipped when "nilaiDariOver" is 88.
/// </summary>
public class ArgyRos : MonoBehaviour {

	private int gambarAwal;
	private float delayNya = 5.5f;
	
	void Awake ()
	{
		gambarAwal = PlayerPrefs.GetInt ("nilaiDariOver");

		if (gambarAwal == 88)
		{
			Destroy (gameObject);
		}
	}
	
	void Update ()
	{
		delayNya -= Time.deltaTime;

		if(delayNya <= 0.0f)
		{
			PanggilMisro ();
		}
	}

	void PanggilMisro ()
	{
		Destroy (gameObject);
	}
}
