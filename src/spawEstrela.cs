/*
 * Spawns ninja stars every rateSpawn seconds at one of three heights. The interval shortens as
 * spawns accumulate, and a bandeira takes over at the fortieth.
 */
using UnityEngine;

public class spawEstrela : MonoBehaviour {
	private float y;
	public float posA;
	public float posB;
	public float posC;
	public float rateSpawn;
	private float currentTime;
	private int count;
	public GameObject estrelaNinjaPrefab;
	private int posicao;
	public GameObject bandeira;
	// Use this for initialization
	void Start () {
		currentTime = 0;
	}
	
	// Update is called once per frame
	void Update () {
		currentTime += Time.deltaTime;
		
		if (currentTime >= rateSpawn) {
			currentTime = 0;
			count++;
			// After spawns 10, 20 and 30 the interval drops by 0.7, 0.7 and 0.3 seconds, 1.7 in
			// all.
			if(count == 10)
			{
				rateSpawn -= 0.7f;
			}
			
			if(count == 20)
			{
				rateSpawn -= 0.7f;
			}
			
			if(count == 30)
			{
				rateSpawn -= 0.3f;
			}
			
			
			if(count == 40)
			{
				Instantiate(bandeira);
				Destroy(gameObject);
			}
			
			// The draw runs from 0 to 149: 101–149 picks posC, 51–100 picks posB, and 0–50 picks
			// posA.
			posicao = Random.Range(0,150);
			
			if(posicao > 100)
			{
				y = posC;
			}
			else if(posicao > 50)
			{
				y = posB;
			}
			else 
			{
				y = posA;
			}
		
			GameObject estrela = Instantiate (estrelaNinjaPrefab);
			
			estrela.transform.position = new Vector3 (transform.position.x, y, estrela.transform.position.z);
		}
	}
}
