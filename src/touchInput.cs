using UnityEngine;

public class touchInput : MonoBehaviour {

	private GameObject tocado;

	/// <summary>
	/// Sends OnTouchDown to the object under the first touch, and OnTouchUp to the same object when
	/// the touch is lifted.
	/// </summary>
	void Update () {
		if (Input.GetMouseButtonDown (0))
		{
			Collider2D toque = Physics2D.OverlapPoint (Camera.main.ScreenToWorldPoint (Input.mousePosition));
			if (toque != null)
			{
				tocado = toque.gameObject;
				tocado.SendMessage ("OnTouchDown", SendMessageOptions.DontRequireReceiver);
			}
		}
		if (Input.GetMouseButtonUp (0) && tocado != null)
		{
			tocado.SendMessage ("OnTouchUp", SendMessageOptions.DontRequireReceiver);
			tocado = null;
		}
	}
}
