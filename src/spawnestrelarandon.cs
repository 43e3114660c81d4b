using UnityEngine;

public class spawnestrelarandon : MonoBehaviour
{
	public GameObject estrela1Prefab;
	
	public float rateSpawn;
	private float currentTime;
	private int posicao;
	private float posY;
	public Transform minY,maxY;
	private int count;
	public GameObject bandeira;

	// Use this for initialization
	void Start ()
{
		currentTime = 0;
	}
	
	// Update is called once per frame
	void Update ()
{
		currentTime += Time.deltaTime;

		if (currentTime >= rateSpawn) {
			currentTime = 0f;	
			count++;
			
			
			
			// These checks run on every spawn while the score stays at 10 or 20, so the interval
			// can shrink repeatedly.
			if(PlayerController.pontuacao == 10)
			{
				rateSpawn -= 0.5f;
			}
			
			if(PlayerController.pontuacao == 20)
			{
				rateSpawn -= 0.7f;
			}
			
			// Destroy is deferred to the end of the frame, so one more star spawns after the flag.
			if(PlayerController.pontuacao == 30)
			{
				Instantiate(bandeira);
				Destroy(gameObject);
			}

			posY = Random.Range(minY.position.y,maxY.position.y);

			GameObject b = (GameObject)Instantiate (estrela1Prefab);
			
			b.transform.position = new Vector3 (transform.position.x, posY, b.transform.position.z);

		}
	}
}
