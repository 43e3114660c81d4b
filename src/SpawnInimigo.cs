/*
 * Pools copies of tubePrefab, all created inactive at Start, and reactivates the first inactive
 * one at this object's x and height y. Spawning waits timedospawn × rodada seconds, then fires
 * every rateSpawn seconds. After maxSpawnTubes × rodada spawns the wait starts over. rodada comes
 * from the infoGlobal found in the scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnInimigo : MonoBehaviour {

	public float y;
	public float rateSpawn;
	private float rateSpawnTemp;
	public float timedospawn;
	private float tempTime;
	private infoGlobal infoGlobal;
	private float currentRateSpawn;
	public GameObject tubePrefab;	
	private int spawnado;
	public int maxSpawnTubes;  
	public List<GameObject> tubes;

	void Start () {
		infoGlobal = FindObjectOfType(typeof(infoGlobal)) as infoGlobal;
		rateSpawnTemp = rateSpawn;
		// The pool holds maxSpawnTubes × rodada objects; for example, 5 × 2 gives 10.
		for (int i = 0; i < (maxSpawnTubes * infoGlobal.rodada); i++) 
		{
			var tube 		= Instantiate(tubePrefab);
			tubes.Add 	(tube);

			tube.SetActive(false);

		}
	}

	void Update()
	{
		if (spawnado == maxSpawnTubes * infoGlobal.rodada)
		{
			tempTime 		= 0;
			spawnado 	= 0;
		}

		tempTime += Time.deltaTime;
		
		if (tempTime >= timedospawn * infoGlobal.rodada)
		{
			// Inside the active window, with rateSpawn 1, a tube appears about once per second.
			currentRateSpawn += Time.deltaTime;
			if(currentRateSpawn > rateSpawnTemp)
			{
				currentRateSpawn = 0;
				Spawn ();
			}
		}

	}
	void Spawn()
	{
		spawnado++;
		GameObject tube = null;
		for (int i = 0; i < maxSpawnTubes * infoGlobal.rodada; i++) 
		{
			if(!tubes[i].activeSelf)
			{
				tube = tubes[i];
				break;
			}
		}		

		// When every pooled object is already active, nothing is placed, but spawnado has already
		// been counted.
		if(tube != null)
		{
			tube.transform.position = new Vector3(transform.position.x,y,0);
			tube.SetActive(true);
		}
		
	}

}
