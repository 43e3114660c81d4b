/*
 * Moves a dragon up and down between heights of -3 and 0. Every rateSpawn seconds it breathes fire
 * from a fixed x of 4.4 at its own height.
 */
using UnityEngine;

public class testeDragon : MonoBehaviour
{
	public float vel;
	private int dirY = -1;
	private bool boca;
	public Animator Anime;
	public GameObject firePrefab;
	private float currentTime;
	public float rateSpawn;

	// Use this for initialization
	void Start ()
	{
		boca = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		currentTime += Time.deltaTime;
		
		if (currentTime >= rateSpawn) {
			currentTime = 0f;	
			
			GameObject fire = Instantiate (firePrefab);
			
			
			fire.transform.position = new Vector3 (4.4f, transform.position.y, fire.transform.position.z);
		}
		
		// Direction flips once y passes either bound. Movement is per frame and not scaled by
		// deltaTime, so vel is the distance covered each frame.
		if(transform.position.y < -3f || transform.position.y > 0f)
		{
			dirY *= -1;
		}

			transform.Translate (Vector3.up * (dirY * vel));

		Anime.SetBool ("boca", boca);
	}
}
