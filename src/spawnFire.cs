/*
 * Spawns fire every rateSpawn seconds at this object's x and height posY, until a spawn sees
 * PlayerController.pontuacao at 10.
 */
using UnityEngine;

public class spawnFire : MonoBehaviour
{
	public GameObject firePrefab;
	public float rateSpawn;
	private float currentTime;
	public GameObject bandeira;
	private int posicao;
	public float posY;
	private int count;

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

			// Destroy only takes effect after this frame, so this pass still places one last fire
			// along with the bandeira.
			if(PlayerController.pontuacao == 10)
			{
				Instantiate(bandeira);
				Destroy(gameObject);
			}
			
			GameObject fire = Instantiate (firePrefab);
			
			fire.transform.position = new Vector3 (transform.position.x, posY, fire.transform.position.z);
		}
	}
}
