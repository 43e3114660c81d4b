/*
 * Runs the player. Each frame it reads the static touch flags of controle, controled and
 * controlet, starts a jump, second jump, slide or throw, and passes ground, slide, throw and
 * vertical speed to the Animator. Actions shift the colisor transform and the CircleCollider2D
 * offset in timed steps. The static pontuacao is the score that other scripts raise and read. Any
 * trigger contact saves the score to PlayerPrefs, and also the record when it is beaten; an enemy
 * contact loads the game-over scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {
	
	public Animator Anime;
	public Rigidbody2D playerRigidBody;
	public int forceJump;
	private bool slide;
	private bool doubleJump;
	private bool jump;
	private bool joga;
	public Transform groundCheck;
	private bool grounded;
	public LayerMask whatIsGround;
	public float slideTemp;
	private float timeTemp;
	public Transform colisor;
	public Text pontos;
	public static int pontuacao;
	private int recorde;
	private int toques;
	private Vector2 startPos;

	void Start () {
		// Resetting "pontos" here means the game-over screen shows 0 unless a trigger contact
		// saves the score first.
		PlayerPrefs.SetInt ("pontos", 0);
		pontuacao = 0;
		recorde = PlayerPrefs.GetInt ("recorde");
	}

	void Update () {
		pontos.text = pontuacao.ToString ();
		// grounded is true when a circle of radius 0.3 around groundCheck overlaps any collider on
		// the whatIsGround layers.
		grounded = Physics2D.OverlapCircle(groundCheck.position,0.3f,whatIsGround);
		// The second-jump permission is cleared whenever vertical speed is exactly zero.
		if(playerRigidBody.velocity.y == 0)
		{
			doubleJump = false;
		}

		// The branches are tried in order, so at most one action starts per frame. A first jump
		// needs ground and a cleared doubleJump; a second jump needs air and the doubleJump that
		// Pulo sets.
		if(controle.botaoe && grounded && !doubleJump && !joga)
		{
		StartCoroutine (Pulo());

		}

		else if(controle.botaoe && !grounded && doubleJump)
		{
		StartCoroutine (PuloDuplo ());


		}

		else if(controled.botaod && grounded && !slide)
		{
			Slide();
		}
		else if(controlet.botaot)
		{
			StartCoroutine (Joga ());
		}
        else
        {
			// joga returns to false on the first frame with no button flag set, which ends the
			// throw state sent to the Animator.
			joga = false;
        }
		
		if (slide) 
		{
			// After slideTemp seconds the slide ends, and the +0.5, +0.8 move here undoes the
			// -0.5, -0.8 shift made by Slide.
			timeTemp += Time.deltaTime;
			if(timeTemp >= slideTemp)
			{
				colisor.position = new Vector3(colisor.position.x+0.5f,colisor.position.y+0.8f, colisor.position.z);
				GetComponent<CircleCollider2D>().offset = new Vector2 (0.14f,0.08f);
				slide = false;
			}
		}
		
		Anime.SetBool("ground", grounded);
		Anime.SetBool("slide", slide);
		Anime.SetBool("joga", joga);
		
		Anime.SetFloat("Vspeed", playerRigidBody.velocity.y);
	}
	void OnTriggerEnter2D(Collider2D colisor)
	{
		// This runs on every trigger contact, not only enemies, so the saved score follows the
		// latest contact.
		PlayerPrefs.SetInt("pontos", pontuacao);
		if(pontuacao > recorde)
		{
			PlayerPrefs.SetInt ("recorde", pontuacao);
		}
		
		if(colisor.gameObject.tag == "inimigo")
		{
			Application.LoadLevel("gameover");
		}
	}
	
	IEnumerator Pulo()
	{
		soundController.playSound (soundGame.JUMP);
		// Zeroing the velocity first makes every jump reach the same height, whether the body was
		// rising or falling.
		playerRigidBody.velocity = new Vector2(0,0);
		playerRigidBody.AddForce(new Vector2(0,forceJump));
		// Setting doubleJump is what lets the next press in the air take the PuloDuplo branch.
		doubleJump = true;
		// Clearing the flag uses up the press, so a held button does not start a new jump every
		// frame.
		controle.botaoe = false;
		if(slide)
		{
			slide = false;
			colisor.position = new Vector3(colisor.position.x+0.5f,colisor.position.y+0.8f, colisor.position.z);
		}
		// The three moves (0,+0.2), (-0.3,+0.2) and (+0.3,-0.4) add up to zero, so colisor ends
		// where it started. The collider offset then swings briefly before it settles at (0.1,
		// 0.08).
		colisor.position = new Vector3(colisor.position.x,colisor.position.y+0.2f, colisor.position.z);
		yield return new WaitForSeconds (0.5f);
		colisor.position = new Vector3(colisor.position.x-0.3f,colisor.position.y+0.2f, colisor.position.z);
		yield return new WaitForSeconds (0.5f);
		colisor.position = new Vector3(colisor.position.x+0.3f,colisor.position.y-0.4f, colisor.position.z);
		GetComponent<CircleCollider2D>().offset = new Vector2 (-0.1f,0.08f);
		yield return new WaitForSeconds (0.5f);
		GetComponent<CircleCollider2D>().offset = new Vector2 (0.1f,0.08f);
	}
	IEnumerator PuloDuplo()
	{
		soundController.playSound (soundGame.JUMP);
		playerRigidBody.velocity = new Vector2(0,0);
		playerRigidBody.AddForce(new Vector2(0,forceJump));
		doubleJump = false;
		controle.botaoe = false;
		// These moves (+0.2,-0.2), (-0.4,+0.6) and (+0.2,-0.4) also add up to zero, spread over
		// 1.1 seconds of waits.
		colisor.position = new Vector3(colisor.position.x+0.2f,colisor.position.y-0.2f, colisor.position.z);
		yield return new WaitForSeconds (0.5f);
		colisor.position = new Vector3(colisor.position.x-0.4f,colisor.position.y+0.6f, colisor.position.z);
		yield return new WaitForSeconds (0.6f);
		colisor.position = new Vector3(colisor.position.x+0.2f,colisor.position.y-0.4f, colisor.position.z);
		GetComponent<CircleCollider2D>().offset = new Vector2 (-0.1f,0.08f);
		yield return new WaitForSeconds (0.5f);
		GetComponent<CircleCollider2D>().offset = new Vector2 (0.1f,0.08f);
	}
	void Slide()
	{
		soundController.playSound (soundGame.SLASH);
		// This shift is reversed by Update once slideTemp runs out, or by Pulo if a jump cuts the
		// slide short.
		colisor.position = new Vector3(colisor.position.x-0.5f,colisor.position.y-0.8f, colisor.position.z);
		GetComponent<CircleCollider2D>().offset = new Vector2 (0.8f,0.08f);
		slide = true;
		// timeTemp restarts here, so the slide lasts slideTemp seconds from this press.
		timeTemp = 0;
		controled.botaod = false;
	}

	IEnumerator Joga()
	{
		joga = true;
		yield return new WaitForSeconds (0.1f);
		controlet.botaot = false;
		// colisor is raised by (-0.3,+0.3) for 0.3 s and then moved back by the same amount.
		colisor.position = new Vector3(colisor.position.x-0.3f,colisor.position.y+0.3f, colisor.position.z);
		yield return new WaitForSeconds (0.3f);
		colisor.position = new Vector3(colisor.position.x+0.3f,colisor.position.y-0.3f, colisor.position.z);
    }

	void OnCollisionEnter2D(Collision2D colisor)
	{
		// A solid collision with an enemy goes through the trigger handler, so score saving and
		// the game-over load happen in one place.
		if(colisor.gameObject.tag == "inimigo")
		{
			OnTriggerEnter2D (colisor.gameObject.GetComponent<Collider2D>());
		}
	}
}
