/*
 * Each frame, turns the collider off while the GroundCheck object sits below topo, and back on
 * otherwise.
 */
using UnityEngine;

public class onWay : MonoBehaviour
{
	public Transform topo;
	public Collider2D colider;
	private float y;

	
	// Update is called once per frame
	void Update ()
	{
		y = GameObject.Find ("GroundCheck").transform.position.y;
		if (y < topo.position.y) {
			colider.enabled = false;
		} else {
			colider.enabled = true;
		}
	}
}
