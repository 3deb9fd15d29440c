/*
 * Initialises the StartApp wrapper once, when this object starts.
 */
using UnityEngine;

public class InitEror : MonoBehaviour 
{


	void Start ()
	{
		StartApp.StartAppWrapper.init ();
	}
	

	void Update () 
	{
		
	}
}
