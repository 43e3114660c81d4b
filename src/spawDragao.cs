using UnityEngine;

public class spawDragao : MonoBehaviour
{
	public GameObject dragaoPrefab;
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

		// The timer is reset to zero, not reduced by rateSpawn, so any overshoot past the interval
		// is dropped.
		if (currentTime >= rateSpawn) {
			currentTime = 0f;	
			count++;
			
			// rateSpawn drops once at each of these scores, on the first spawn that sees it.
			if(PlayerController.pontuacao == 10 && pontuacaoAnterior != 10)
			{
				rateSpawn -= 0.5f;
			}
			
			if(PlayerController.pontuacao == 15 && pontuacaoAnterior != 15)
			{
				rateSpawn -= 0.7f;
			}
			
			// Destroy takes effect at the end of the frame, so one more dragon still spawns below.
			if(PlayerController.pontuacao == 20)
			{
				Instantiate(bandeira);
				Destroy(gameObject);
			}
			pontuacaoAnterior = PlayerController.pontuacao;


			posY = Random.Range(minY.position.y,maxY.position.y);

			GameObject dragao = Instantiate (dragaoPrefab);
			
			dragao.transform.position = new Vector3 (transform.position.x, posY, dragao.transform.position.z);

		}
	}
}
