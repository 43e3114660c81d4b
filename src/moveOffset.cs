/*
 * Scrolls this renderer's main texture sideways at a steady rate, adding speed times frame time to
 * the offset each frame.
 */
using UnityEngine;

public class moveOffset : MonoBehaviour
{

	private Material currentMaterial;
	public float speed;
	private float offset;

	void Start ()
	{
		currentMaterial = GetComponent<Renderer> ().material;


	}

	// Update is called once per frame
	void Update ()
	{
		offset += speed * Time.deltaTime;
		currentMaterial.SetTextureOffset ("_MainTex", new Vector2 (offset, 0));
	}
}
