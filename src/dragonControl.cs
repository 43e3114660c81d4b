/*
 * Moves a dragon along x at speed. At x 6.92 or less it stops, opens its mouth and spawns
 * firePrefab at a fixed point every rateSpawn seconds. From x 12.5 it spawns fogoPrefab at random
 * heights between minY and maxY.
 */
using UnityEngine;

public class dragonControl : MonoBehaviour {

	public GameObject dragonPrefab;
	public GameObject firePrefab;
	public GameObject fogoPrefab;
	private float x;
	public float speed;
	public Animator Anime;
	private bool boca;
	private float tempTime;
	private float currentTime;
	public float rateSpawn;
	public float rateSpawnFogo;
	private float posY;
	public Transform minY; 
	public Transform maxY;
	void Start () {
		currentTime = 0;
	}
	
	void Update () {
		// The prefab is active only while the score is below 5, so the fireballs made from it after
		// that are off.
		fogoPrefab.SetActive (PlayerController.pontuacao < 5);
		tempTime += Time.deltaTime;
		x = transform.position.x;
		// Speed is applied before the checks below, so a speed set late in one frame moves the
		// dragon in the next.
		x += speed * Time.deltaTime;
		transform.position = new Vector3 (x, transform.position.y, transform.position.z);
		// The 3-second check runs after this one, so once tempTime passes 3 the dragon leaves 6.92
		// at speed 5, even though this branch zeroes speed.
		if (x <= 6.92f) {
			speed = 0;
			boca = true;
			currentTime += Time.deltaTime;
			
			if(currentTime >= rateSpawn)
			{
				currentTime = 0;
				GameObject fire = Instantiate(firePrefab);
				fire.transform.position = new Vector3(4.4f,-2.43f, fire.transform.position.z);
			}
		}
		if (tempTime > 3f) {
			boca = false;
			speed = 5;
		}
		// This check comes after the speed-5 reset, so its zero wins each frame and the dragon
		// stays parked near 12.5.
		if (x >= 12.5f) {
			speed = 0;
			currentTime += Time.deltaTime;
			
			if(currentTime >= rateSpawnFogo)
			{
				currentTime = 0;
				posY = Random.Range(minY.position.y,maxY.position.y);
				GameObject fogo = Instantiate(fogoPrefab);
				fogo.transform.position = new Vector3(transform.position.x, posY, fogo.transform.position.z);
			}
		}
		if (PlayerController.pontuacao >= 5) {
				fogoPrefab.SetActive (false);
		}
		Anime.SetBool ("boca", boca);
	}
}
