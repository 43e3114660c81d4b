/*
 * Moves an enemy at a constant x speed of maxSpeed. Every timeToMoviment seconds it rolls for a
 * vertical drift of ±maxSpeed that lasts motionDuration. It is destroyed when x leaves minX..maxX,
 * or shortly after an Arma-tagged hit, which also adds a point to the shared score.
 */
using UnityEngine;

public class iaInimigo : MonoBehaviour {

	private Rigidbody2D inimigoRigidBody;
	public float maxSpeed;
	private float speedMotionY;
	public float minX;
	public float maxX;
	private bool morre;
	public Animator Anime;
	public float chanceDeMovimento;
	public float timeToMoviment;
	private float currentTimeToMoviment;
	public float motionDuration;
	private bool motion;
	private float perc;

	void Start () {
		inimigoRigidBody = GetComponent<Rigidbody2D> ();
	}
	
	void Update () {

		Anime.SetBool ("morre", morre);
			}

	void FixedUpdate()
	{
		// Velocity is rewritten every physics step, so only speedMotionY changes the vertical
		// motion.
		inimigoRigidBody.velocity = new Vector3 (maxSpeed, speedMotionY, 0);
		
		if (!motion)
		{
			currentTimeToMoviment += Time.deltaTime;
			if(currentTimeToMoviment >= timeToMoviment)
			{
				currentTimeToMoviment = 0;
				
				// Random.Range with int arguments leaves out the maximum, so perc is 0..98; a
				// chanceDeMovimento of 30 gives 31 chances in 99.
				perc = Random.Range (0, 99);
				if (perc <= chanceDeMovimento)
				{
					motion = true;
					
					perc = Random.Range (0, 99);
					
					if (perc < 50) 
					{
						speedMotionY = maxSpeed;
					}
					else
					{
						speedMotionY = maxSpeed * -1;
					}
				}
			}
		}
		else
		{
			// One timer serves both phases: it counts toward timeToMoviment while idle and toward
			// motionDuration while drifting.
			currentTimeToMoviment += Time.deltaTime;
			if(currentTimeToMoviment >= motionDuration)
			{
				motion = false;
				speedMotionY = 0;
				currentTimeToMoviment = 0;
			}
		}
		
		if (transform.position.x > maxX)
		{
			Destroy(gameObject);
		} 
		else if (transform.position.x < minX)
		{
			Destroy(gameObject);
		}
		
	}
	
	void OnTriggerEnter2D (Collider2D colisor)
	{
		if (colisor.gameObject.tag == "Arma")
		{
			soundController.playSound (soundGame.FUMACA);
			morre = true;
			// Turning off the collider stops further hits, so each enemy adds to the score once.
			gameObject.GetComponent<Collider2D>().enabled = false;
			PlayerController.pontuacao ++;
		}
		// Time.time counts seconds since the game started, so this passes after the first 0.2 s of
		// play, and the object is removed 0.4 s later.
		if (morre == true && Time.time > 0.2f) {
			Destroy (gameObject,0.4f);
		}
	}	
}
