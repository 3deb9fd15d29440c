/*
 * Holds one method, which destroys the object this component is on.
 */
using UnityEngine;

public class BomSatuEuuy : MonoBehaviour {

	void TelverelEuuy ()
	{
		Destroy (gameObject);
	}
}
