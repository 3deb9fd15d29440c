/*
 * On levels at or above levelNya, spawns noNgol at this object's pose first after 6.5 s, then
 * every periodeLahir seconds, until jumlahAnak copies (31 by default) have been made.
 */
using UnityEngine;

public class FabHejoSompreto : MonoBehaviour {

	public int levelNya;
	private int tingkatNya;

	public GameObject noNgol;

	public int jumlahAnak = 31;
	public float periodeLahir = 15.0f;
	private float saatLahir = 6.5f;
	
	void Start ()
	{
		tingkatNya = PlayerPrefs.GetInt ("tingKat");
	}

	void FixedUpdate ()
	{
		saatLahir -= Time.deltaTime;

		if (tingkatNya >= levelNya && saatLahir <= 0.0f && jumlahAnak > 0)
		{
			saatLahir = periodeLahir;
			Instantiate (noNgol, transform.position, transform.rotation);
			jumlahAnak -= 1;
		}
	}
}
