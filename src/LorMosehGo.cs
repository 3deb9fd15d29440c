/*
 * Moves a projectile along its local Y at the stored speed times spidiMoseh, and destroys it on
 * LorDuE or TemBok.
 */
using UnityEngine;

public class LorMosehGo : MonoBehaviour 
{
	public float spidiMoseh = 1.8f;

	private float moveSpeed;
	public int nolGakTembus;

	void Start ()
	{
		moveSpeed = PlayerPrefs.GetFloat ("gaSpidi") * spidiMoseh;
	}
	void Update () 
	{


		transform.Translate (new Vector3 (0f, moveSpeed, 0f) * Time.deltaTime);
	}
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.CompareTag ("LorDuE")) {
			Destroy (gameObject);
			}
		if (other.gameObject.CompareTag ("TemBok")) {
			Destroy (gameObject);
			}
		// With nolGakTembus at 0 it stops at SohibNe objects; with 77 it destroys them and passes
		// on.
		if (nolGakTembus == 0 && other.gameObject.CompareTag ("SohibNe")) {
			Destroy (gameObject);
			}
		if (nolGakTembus == 77 && other.gameObject.CompareTag ("SohibNe")) {
			Destroy (other.gameObject);
		}
		}
	}
