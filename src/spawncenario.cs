/*
 * Places an arvore prefab at this object's x and height y every rateSpawn seconds.
 */
using UnityEngine;

public class spawncenario : MonoBehaviour
{
	public GameObject arvorePrefab;
	public float rateSpawn;
	private float currentTime;
	public float y;
	// Use this for initialization
	void Start ()
	{
		// Starting the timer at rateSpawn makes the first tree appear on the first frame.
		currentTime = rateSpawn;
	}
	
	// Update is called once per frame
	void Update ()
	{
		currentTime += Time.deltaTime;
		
		if (currentTime >= rateSpawn) {
			currentTime = 0f;	
			
			GameObject arvore = Instantiate (arvorePrefab);
			
			arvore.transform.position = new Vector3 (transform.position.x, y, arvore.transform.position.z);
		}
	}
}
