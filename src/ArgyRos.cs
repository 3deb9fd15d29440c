/*
 * Destroys its object 5.5 s after it starts updating, or at once in Awake when "nilaiDariOver"
 * holds 88.
 */
using UnityEngine;

public class ArgyRos : MonoBehaviour {

	private float delayNya = 5.5f;
	
	void Awake ()
	{
		if (PlayerPrefs.GetInt ("nilaiDariOver") == 88)
		{
			Destroy (gameObject);
		}
	}
	
	void Update ()
	{
		delayNya -= Time.deltaTime;

		if(delayNya <= 0.0f)
		{
			PanggilHancur ();
		}
	}

	void PanggilHancur ()
	{
		Destroy (gameObject);
	}
}
