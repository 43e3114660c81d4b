/*
 * Spawns a bambu prefab every rateSpawn seconds at this object's x and the fixed height posA.
 */
using UnityEngine;

public class spawBambu : MonoBehaviour
{
	private float y;
	public float posA;
	public float rateSpawn;
	private float currentTime;
	private int count;
	public GameObject bambuPrefab;
	private int posicao;
	// Use this for initialization
	void Start ()
	{
		// Starting the timer at 5 brings the first spawn early, on the first frame if rateSpawn is
		// 5 or less.
		currentTime = 5f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		currentTime += Time.deltaTime;
		if (currentTime >= rateSpawn) {
			currentTime = 0;
			count++;
			
			GameObject bambu = Instantiate (bambuPrefab);
			
			bambu.transform.position = new Vector3 (transform.position.x, posA, bambu.transform.position.z);
		}
	}
}
