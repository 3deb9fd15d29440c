using UnityEngine;

public class LorMosehGo : MonoBehaviour 
{
	private float gasoMoseh = 1f;
	public float spidiMoseh = 1.8f;

	private float dikaliAjeDulu;
	/// <summary>
	/// Mode flag: 0 makes the bullet stop on "SohibNe", 77 destroys the "SohibNe" object instead.
	/// </summary>
	public int nolGakTembus;

	void Start ()
	{
		gasoMoseh = PlayerPrefs.GetFloat ("gaSpidi");
		dikaliAjeDulu = gasoMoseh * spidiMoseh;
	}
	void Update () 
	{


		transform.Translate (new Vector3 (0f, dikaliAjeDulu, 0f) * Time.deltaTime);
	}
	void OnTriggerEnter2D (Collider2D otherTag)
	{
		if (otherTag.gameObject.CompareTag ("LorDuE")) {
			Destroy (gameObject);
			}
		if (otherTag.gameObject.CompareTag ("TemBok")) {
			Destroy (gameObject);
			}
		if (nolGakTembus == 0 && otherTag.gameObject.CompareTag ("SohibNe")) {
			Destroy (gameObject);
			}
		// Any other value lets the bullet pass "SohibNe" untouched.
		if (nolGakTembus == 77 && otherTag.gameObject.CompareTag ("SohibNe")) {
			Destroy (otherTag.gameObject);
		}
		}
	}
