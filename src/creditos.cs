/*
 * Scrolls the material's main texture along its vertical axis at speed per second, then loads the
 * "titulo" scene after 40 seconds.
 */
using UnityEngine;
using System.Collections;

public class creditos : MonoBehaviour {

	Material currentMaterial;
	public float speed;
	private float offset;


	IEnumerator Start () {
		currentMaterial = GetComponent<Renderer>().material;
		yield return new WaitForSeconds (40);
		Application.LoadLevel ("titulo");
	}

	void Update () {

		offset += speed * Time.deltaTime;
		currentMaterial.SetTextureOffset("_MainTex", new Vector2(0, offset));
	}
}
