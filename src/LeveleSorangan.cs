/*
 * Shows the stored level number in a UI text for 3.2 seconds, then destroys its own object; a
 * missing key shows 0.
 */
using UnityEngine;

public class LeveleSorangan : MonoBehaviour
{
	private int level = 1;

	private float lifetime = 3.2f;

	public UnityEngine.UI.Text  angkaGantiGambar;

	void Start ()
	{
		level = PlayerPrefs.GetInt ("tingKat");
		angkaGantiGambar.text = level.ToString ();
	}

	void Update ()
	{
		lifetime -= Time.deltaTime;
		if (lifetime <= 0) {
			PanggilHancur ();
		}
	}
	void PanggilHancur()
	{
		Destroy (gameObject);
	}
}
