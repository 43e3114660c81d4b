using UnityEngine;

/// <summary>
/// Stores proximaFase under "faseSalva" when a Player-tagged object enters the trigger, without
/// changing the scene.
/// </summary>
public class forcedSave : MonoBehaviour {

	public int proximaFase;
	
	void OnTriggerEnter2D(Collider2D colisor)
	{
		if(colisor.gameObject.tag == "Player")
		{
			PlayerPrefs.SetInt("faseSalva",proximaFase);
		}
	}
}
