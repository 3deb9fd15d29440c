/*
 * Removes this object at start when any of its four tampil values equals the stage number read in
 * Awake.
 */
using UnityEngine;

public class KotakDestroy : MonoBehaviour 
{
	public int tampilSatu, tampilDua, tampilTiga, tampilEmpat;

	private int stageNya;

	void Awake ()
	{
		stageNya = PlayerPrefs.GetInt ("giliRan");
	}

	void Start ()
	{
		if (tampilSatu == stageNya || tampilDua == stageNya || tampilTiga == stageNya || tampilEmpat == stageNya) {
			Destroy (gameObject);
		}
	}
}
