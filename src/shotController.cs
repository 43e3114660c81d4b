/*
 * Spins a shot each frame and destroys it once its x leaves the minX to maxX range.
 */
using UnityEngine;

public class shotController : MonoBehaviour
{
	public float minX;
	public float maxX;
	public float rotationSpeed;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		transform.Rotate (new Vector3 (0, 0, rotationSpeed));

		if (transform.position.x > maxX) {
			Destroy(gameObject);
		} else if (transform.position.x < minX) {
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// A TiroInimigo shot is destroyed on touching the Player, and a BlueShot on touching an
	/// Inimigo. Other tags pass through untouched.
	/// </summary>
	void OnTriggerEnter2D (Collider2D col){
		switch (gameObject.tag) {
			case "TiroInimigo":
			if (col.tag == "Player") {
				Destroy(gameObject);
			}
			break;
			case "BlueShot" :
			if (col.tag == "Inimigo") {
				Destroy(gameObject);
			}
				break;
			
		}
	}
}
