/*
 * Removes its object on levels ("tingKat") at or above levelBatas, default 5.
 */
using UnityEngine;

public class DestroyBatas : MonoBehaviour {

	public int levelBatas = 5;
	private int level;

	void Awake ()
	{
		level = PlayerPrefs.GetInt ("tingKat");
	}

	void Start ()
	{
		if (level >= levelBatas)
		{
			Destroy (gameObject);
		}
	}
}
