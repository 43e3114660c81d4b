/*
 * Waits one second after the scene starts, logging the time, then loads the scene numbered
 * proximaFase.
 */
using UnityEngine;
using System.Collections;

public class transitions : MonoBehaviour
{
	public int proximaFase;
	// Use this for initialization
	void Start () {

		StartCoroutine(CarregaProximaFase());
	}
	
	IEnumerator CarregaProximaFase()
	{
		print(Time.time);
		yield return new WaitForSeconds(1);
		Application.LoadLevel(proximaFase);
	}

}
