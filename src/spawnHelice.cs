/*
 * Spawns a helice prefab every rateSpawn seconds at this x, with y and z zero. A bandeira replaces
 * the spawner once it sees score 4.
 */
using UnityEngine;

public class spawnHelice : MonoBehaviour
{
	public GameObject helicePrefab;
	public float rateSpawn;
	private float currentTime;
	private int posicao;
	private float posY;
	public GameObject bandeira;
	private int count;

	// Use this for initialization
	void Start ()
	{
		// Starting the timer at 8 fires the first spawn early, at once if rateSpawn is 8 or less.
		currentTime = 8f;
	}
	// Update is called once per frame
	void Update ()
	{
		currentTime += Time.deltaTime;
		
		if (currentTime >= rateSpawn) {
			currentTime = 0f;	

			if(PlayerController.pontuacao == 4)
			{
				Instantiate(bandeira);
				Destroy(gameObject);
			}
			
			GameObject helice = Instantiate (helicePrefab);
			
			helice.transform.position = new Vector3 (transform.position.x, 0f, 0f);
		}
	}
}
