/*
 * Fits the camera viewport to 16:9 once at start, adding bars where the window shape differs.
 */
using UnityEngine;

public class camera : MonoBehaviour {

	void Start () {
		float targetaspect = 16.0f / 9.0f;    
		float windowaspect = (float)Screen.width / Screen.height;
		// A scaleheight below 1 means the window is narrower than 16:9, so the view is made
		// shorter and centered vertically. A 4:3 window gives height 0.75 with 0.125 bars top and
		// bottom.
		float scaleheight = windowaspect / targetaspect;
		Camera cam = GetComponent<Camera>();
		
		if (scaleheight < 1.0f) {
			Rect rect = cam.rect;
			rect.width = 1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			rect.y = ( 1.0f - scaleheight ) / 2.0f;
			
			cam.rect = rect;
		} else {
			// Windows wider than 16:9 get width 1/scaleheight, centered horizontally.
			float scalewidth = 1.0f / scaleheight;
			
			Rect rect = cam.rect;
			rect.width = scalewidth;
			rect.height = 1.0f;
			rect.x = ( 1.0f - scalewidth ) / 2.0f;
			rect.y = 0;
			
			cam.rect = rect;
		}
	}
}
