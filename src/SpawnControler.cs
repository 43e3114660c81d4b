/*
 * Cycles through four spawner objects. Every timeSpawn seconds the stage w steps 1→2→3→4→1, and
 * each frame the switch turns on the matching spawners. When the shared score is exactly 50 it
 * creates bandeira and removes itself.
 */
using UnityEngine;

public class SpawnControler : MonoBehaviour {

	public GameObject[] spawner;
	public int w;
	private int i;
	private int valor;
	public int timeSpawn;
	private float tempTime;
	private int rodada = 1;
	public GameObject bandeira;

	void Start () {
		w = 1;
	}
	void Update ()
	{
		tempTime += Time.deltaTime;
		// rodada stays 1 here, so each stage lasts timeSpawn seconds; with timeSpawn 10 the stage
		// changes every 10 s.
		if(tempTime >= timeSpawn * rodada)
		{
			tempTime = 0;
			w++;
			if(w == 5)
			{
				w = 1;
			}
			valor *= w;
		}
		
		switch(w)
		{
		case 1:
			spawner[0].SetActive (true);
			spawner[1].SetActive (false);
			spawner[2].SetActive (false);
			spawner[3].SetActive (false);
			break;
		case 2:
			spawner[0].SetActive (false);
			spawner[1].SetActive (true);
			spawner[2].SetActive (false);
			spawner[3].SetActive (false);
			break;
		case 3:
			spawner[0].SetActive (false);
			spawner[1].SetActive (false);
			spawner[2].SetActive (true);
			spawner[3].SetActive (false);
			break;
		case 4:
			// Stage 4 turns on spawner 0 and spawner 3 together.
			spawner[0].SetActive (true);
			spawner[1].SetActive (false);
			spawner[2].SetActive (false);
			spawner[3].SetActive (true);
			break;
		}
		
		// Only the exact value 50 triggers this.
		if(PlayerController.pontuacao == 50)
		{
			Instantiate (this.bandeira);
			Destroy (gameObject);
		}
	}
}
