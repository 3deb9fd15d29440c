using UnityEngine;

public class SapuDeeh : MonoBehaviour
{
	private float deltatiMe = 8f;

	void Update () 
	{
		deltatiMe -= Time.deltaTime;
	  // Moves down at 22 units per second for 8 seconds, then destroys itself.
	  transform.Translate (new Vector3 (0, -22f, 0) * Time.deltaTime);
		if (deltatiMe <= 0) {
			GoSubProgram ();
		}
		}

	void GoSubProgram()
	{
		Destroy (gameObject);
	}

}
