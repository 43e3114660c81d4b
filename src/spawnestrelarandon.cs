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
	private int pontuacaoAnterior;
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
			
			
			
			// The interval shrinks once at 10 and once at 20, on the first spawn that sees the score.
			if(PlayerController.pontuacao == 10 && pontuacaoAnterior != 10)
			{
				rateSpawn -= 0.5f;
			}
			
			if(PlayerController.pontuacao == 20 && pontuacaoAnterior != 20)
			{
				rateSpawn -= 0.7f;
			}
			
			// Destroy is deferred to the end of the frame, so one more star spawns after the flag.
			if(PlayerController.pontuacao == 30)
			{
				Instantiate(bandeira);
				Destroy(gameObject);
			}
			pontuacaoAnterior = PlayerController.pontuacao;

			posY = Random.Range(minY.position.y,maxY.position.y);

			GameObject estrela = Instantiate (estrela1Prefab);
			
			estrela.transform.position = new Vector3 (transform.position.x, posY, estrela.transform.position.z);

		}
	}
}
