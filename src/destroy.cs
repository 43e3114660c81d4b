/*
 * Removes its GameObject about two seconds after it starts updating.
 */
using UnityEngine;

public class destroy : MonoBehaviour {
	private float tempTime;
	void Start () {
	
	}
	
	void Update () {
		tempTime += Time.deltaTime;
		if(tempTime > 2)
		{
			Destroy (gameObject);
		}
	}
}
