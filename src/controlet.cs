/*
 * Static throw flag for PlayerController, set by OnTouchDown and cleared by OnTouchUp.
 */
using UnityEngine;

public class controlet : MonoBehaviour {

	public static bool botaot = false;
	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnTouchDown()
	{
		botaot = true;
	}
	void OnTouchUp()
	{
		botaot = false;
	}
}
