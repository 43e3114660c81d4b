/*
 * On contact with an object tagged Player, or Player1 to Player5, saves the matching proximaFase
 * value under "faseSalva" and loads the level with that build index.
 */
using UnityEngine;

public class bandeira : MonoBehaviour {
	public int proximaFase;
	public int proximaFase1;
	public int proximaFase2;
	public int proximaFase3;
	public int proximaFase4;
	public int proximaFase5;
	void Start () {
	
	}

	void Update () {
	
	}
	void OnTriggerEnter2D (Collider2D colisor){
		// Each tag has its own target field, so one flag can send different player objects to
		// different levels. The tags are checked one by one, not with else.
		if(colisor.gameObject.tag =="Player")
		{
			PlayerPrefs.SetInt("faseSalva",proximaFase);
			Application.LoadLevel(proximaFase);
		}
		if(colisor.gameObject.tag =="Player1")
		{
			PlayerPrefs.SetInt("faseSalva",proximaFase1);
			Application.LoadLevel(proximaFase1);
		}
		if(colisor.gameObject.tag =="Player2")
		{
			PlayerPrefs.SetInt("faseSalva",proximaFase2);
			Application.LoadLevel(proximaFase2);
		}
		if(colisor.gameObject.tag =="Player3")
		{
			PlayerPrefs.SetInt("faseSalva",proximaFase3);
			Application.LoadLevel(proximaFase3);
		}
		if(colisor.gameObject.tag =="Player4")
		{
			PlayerPrefs.SetInt("faseSalva",proximaFase4);
			Application.LoadLevel(proximaFase4);
		}
		if(colisor.gameObject.tag =="Player5")
		{
			PlayerPrefs.SetInt("faseSalva",proximaFase5);
			Application.LoadLevel(proximaFase5);
		}
	}
}
