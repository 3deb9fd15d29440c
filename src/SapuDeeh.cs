/*
 * Slides its object down its local Y at 22 units per second and destroys it after 8 seconds.
 */
using UnityEngine;

public class SapuDeeh : MonoBehaviour
{
	private float lifetime = 8f;

	void Update () 
	{
		lifetime -= Time.deltaTime;
	  transform.Translate (new Vector3 (0, -22f, 0) * Time.deltaTime);
		if (lifetime <= 0) {
			PanggilHancur ();
		}
		}

	void PanggilHancur()
	{
		Destroy (gameObject);
	}

}
