/*
 * Drives a boss that paces between MinX and MaxX, waiting tempoEspera seconds at each end. While
 * heading toward MaxX (mode 2) it opens its mouth and spawns firePrefab on a timer. While heading
 * toward MinX (mode 1) it spawns fogoPrefab at random heights between minY and maxY. Hits from
 * Arma-tagged objects lower its health only while the mouth is open. At zero health it plays an
 * explosion and loads the credits scene.
 */
using UnityEngine;
using System.Collections;

public class cabecaDragao : MonoBehaviour {

	public float MinX;
	public float MaxX;
	public float tempoEspera;
	private int idMovimento;
	public float speed;
	private float tempTime;
	private float x;
	public GameObject firePrefab;
	public GameObject fogoPrefab;
	public float rateSpawn;
	public float rateSpawnFogo;
	private float posY;
	public Transform minY;
	public Transform maxY;
	private float currentTime;
	public Animator Anime;
	private bool boca;
	public float VidaDoPersonagem;
	public Texture Sangue;
	public Texture Contorno;
	private bool mortedragon;
	public int VidaCheia = 100;


	void Start () {
		// Starting exactly at MinX makes the first Update switch to mode 2 at once.
		transform.position = new Vector3 (MinX, transform.position.y, transform.position.z);
		idMovimento = 1;
		currentTime = 0;
		VidaDoPersonagem = VidaCheia;
	}
	
	void Update () {
		tempTime += Time.deltaTime;
		x = transform.position.x;
		
		switch (idMovimento)
		{
		case 1:
			// Movement waits until tempTime, which is zeroed at each turn, reaches tempoEspera;
			// this gives the pause at each end.
			if (x > MinX && tempTime >= tempoEspera) 
			{
				x -= speed * Time.deltaTime;
				transform.position = new Vector3(x, transform.position.y, transform.position.z);
			}
			else if (x <= MinX)
			{
				idMovimento = 2;
				tempTime = 0;
			}
			break;
			
			
		case 2:
			if (x < MaxX && tempTime >= tempoEspera) 
			{
				x += speed * Time.deltaTime;
				transform.position = new Vector3(x, transform.position.y, transform.position.z);
			}
			else if (x >= MaxX)
			{
				idMovimento = 1;
				tempTime = 0;
			}
			break;
		}

		// Both spawn methods add to the same currentTime, and a turn does not reset it, so the
		// first shot after a turn can come early.
		if (idMovimento == 2) {
			Spawn ();
			boca = true;
		}
		if (idMovimento == 1) {
			SpawnFogo ();
			boca = false;
		}
		



		Anime.SetBool ("boca", boca);
		Anime.SetBool ("morte", mortedragon);
		
		if (VidaDoPersonagem >= VidaCheia) {
			VidaDoPersonagem = VidaCheia;
		} else if (VidaDoPersonagem <= 0){
			VidaDoPersonagem = 0;
		}
	}

	void Spawn ()
	{
		currentTime += Time.deltaTime;
		
		if (currentTime >= rateSpawn) 
		{
			currentTime = 0;
			GameObject fire = Instantiate (firePrefab);
			// x -= 1.5f also lowers the field, but Update reloads x from the transform, so the
			// boss itself does not move. At x = 4 the fire appears at (2.5, -2.74).
			fire.transform.position = new Vector3 (x -= 1.5f, -2.74f, fire.transform.position.z);
		}
	}

	void SpawnFogo ()
	{
		currentTime += Time.deltaTime;
		
		if (currentTime >= rateSpawnFogo) 
		{
			currentTime = 0;
			posY = Random.Range (minY.position.y, maxY.position.y);
			GameObject fogo = Instantiate (fogoPrefab);
			fogo.transform.position = new Vector3 (transform.position.x, posY, fogo.transform.position.z);
		}
	}

	IEnumerator OnTriggerEnter2D (Collider2D colisor)
	{
		if(colisor.gameObject.tag == "Arma" && boca)
		{
			VidaDoPersonagem -= 5;
		}
		// mortedragon makes the death sequence run once: it forces mode 1, stops movement and
		// plays the explosion after 1 s, then loads credits 4 s later.
		if (VidaDoPersonagem == 0 && !mortedragon){
			idMovimento = 1;
			mortedragon = true;
			yield return new WaitForSeconds (1f);
			soundController.playSound (soundGame.explosion);
			speed = 0;
			yield return new WaitForSeconds (4f);
			Application.LoadLevel ("creditos");
		}
	}
	void OnGUI () {		
		
		
		// Bar width is Screen.width/7.9 × health/VidaCheia; at 60 of 100 on a 790-pixel-wide
		// screen it is 60 px.
		GUI.DrawTexture(new Rect(Screen.width/1.205f, Screen.height/24, Screen.width/7.9f/VidaCheia*VidaDoPersonagem,Screen.height/22), Sangue);
		
		GUI.DrawTexture(new Rect(Screen.width/1.32f, Screen.height/40, Screen.width/5,Screen.height/8), Contorno);
	}
}
