/*
 * Spawns estrelaPrefab at this x and a random height between minY and maxY every rateSpawn
 * seconds, and speeds up after the 8th and 15th spawn.
 */
using UnityEngine;

public class estrelaRandon: MonoBehaviour {
	
	public GameObject estrelaPrefab;
	public float rateSpawn;
	private float currentTime;
	private int posicao;
	private float posY;
	public Transform minY; 
	public Transform maxY;
	private int count;
	public GameObject bandeira;

	
	void Start () {
		currentTime = 0;
	}
	
	void Update () {
		currentTime += Time.deltaTime;
		if(currentTime >= rateSpawn)
		{
			currentTime = 0;
			count ++;
			// For example, rateSpawn 2 becomes 1.5 after 8 spawns and 1.2 after 15.
			if(count == 8)
			{
				rateSpawn -= 0.5f;
			}
			if(count == 15)
			{
				rateSpawn -= 0.3f;
			}
			// On the 20th tick it creates bandeira and destroys itself, and the rest of the block
			// still spawns a star for that tick.
			if(count == 20)
			{
				Instantiate (this.bandeira);
				Destroy (gameObject);
			}
			posY = Random.Range(minY.position.y,maxY.position.y);
			GameObject estrela = Instantiate(estrelaPrefab);
			estrela.transform.position = new Vector3(transform.position.x, posY, estrela.transform.position.z);
		}
	}
}
