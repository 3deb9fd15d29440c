using UnityEngine;

public class LeveleSorangan : MonoBehaviour
{
	private int leveLe = 1;

	/// <summary>
	/// The level label stays on screen for 3.2 seconds, then its object is destroyed.
	/// </summary>
	private float lamaWakto = 3.2f;

	public UnityEngine.UI.Text  angkaGantiGambar;

	void Start ()
	{
		leveLe = PlayerPrefs.GetInt ("tingKat");
		angkaGantiGambar.text = leveLe.ToString ();
	}

	void Update ()
	{
		lamaWakto -= Time.deltaTime;
		if (lamaWakto <= 0) {
			PanggilHancur ();
		}
	}
	void PanggilHancur()
	{
		Destroy (gameObject);
	}
}
