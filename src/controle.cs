/*
 * Static jump flag for PlayerController, set by OnTouchDown and cleared by OnTouchUp.
 */
using UnityEngine;

public class controle : MonoBehaviour {

	public static bool botaoe = false;
	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnTouchDown()
	{
		botaoe = true;
	}
	void OnTouchUp()
	{
		botaoe = false;
	}
}
