using UnityEngine;

/// <summary>
/// Removes this object from level levelBatas onward; the default is 5.
/// </summary>
public class DestroyBatas : MonoBehaviour {

	public int levelBatas = 5;
	private int leveLoo;

	/// <summary>
	/// The level is read in Awake so Start can test it.
	/// </summary>
	void Awake ()
	{
		leveLoo = PlayerPrefs.GetInt ("tingKat");
	}

	void Start ()
	{
		if (leveLoo >= levelBatas)
		{
			Destroy (gameObject);
		}
	}
}
