/*
 * Grows the object by 0.01 per axis every frame and loads "creditos1" 3.5 s after the first frame;
 * every frame starts another such coroutine.
 */
using UnityEngine;
using System.Collections;

public class morteDragao : MonoBehaviour {

	public GameObject vocevenceu;
	void Start () {
	
	}
	
	void Update () {
		transform.localScale += new Vector3 (0.01f, 0.01f, 0.01f);
		StartCoroutine (Tela ());
	}

	IEnumerator Tela()
	{
		yield return new WaitForSeconds (3.5f);
		Application.LoadLevel ("creditos1");
	}
}
