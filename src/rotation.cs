/*
 * Spins its object about Z by rotationSpeed each frame. When helice is set, the speed steps from
 * -1.2 to -1.8 as PlayerController.pontuacao goes from 1 to 4.
 */
using UnityEngine;

public class rotation : MonoBehaviour
{
	public float rotationSpeed;
	public bool helice;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Rotate (new Vector3 (0, 0, rotationSpeed));
		if (helice && PlayerController.pontuacao == 1) {
			rotationSpeed = -1.2f;
		} 

		if (helice && PlayerController.pontuacao == 2) {
			rotationSpeed = -1.4f;
		}
		
		if (helice && PlayerController.pontuacao == 3) {
			rotationSpeed = -1.6f;
		} 

		if (helice && PlayerController.pontuacao == 4) {
			rotationSpeed = -1.8f;
		} 
	}
}
