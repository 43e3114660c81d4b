/*
 * Static slide flag for PlayerController, set by OnTouchDown and cleared by OnTouchUp.
 */
using UnityEngine;

public class controled : MonoBehaviour {

	public static bool botaod = false;
	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnTouchDown()
	{
		botaod = true;
	}
	void OnTouchUp()
	{
		botaod = false;
	}
}
