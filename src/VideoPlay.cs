/*
 * Swaps the renderer's main texture to the next NovaTextura entry every frame, with the counter
 * going back to 0 once it passes 100.
 */
using UnityEngine;

public class VideoPlay : MonoBehaviour {

	public Texture2D[] NovaTextura;
	public int conte;

	void Start () {
	
	}
	
	void Update () {
		conte ++;
		if (conte >100) {
			conte = 0;}
		gameObject.GetComponent <Renderer>().material.mainTexture = NovaTextura [conte];
	}
}
