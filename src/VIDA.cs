/*
 * Keeps VidaDoPersonagem within 0..VidaCheia and draws a health bar near the top right, whose
 * width scales with it, under a frame texture.
 */
using UnityEngine;

public class VIDA : MonoBehaviour {

	public float VidaDoPersonagem;

	public Texture Sangue;

	public Texture Contorno;

	public int VidaCheia = 100; 
	void Start () {
	
		VidaDoPersonagem = VidaCheia;
	}
	
	void Update () {
if (VidaDoPersonagem >= VidaCheia) {
			VidaDoPersonagem = VidaCheia;
		} else if (VidaDoPersonagem <= 0){
			VidaDoPersonagem = 0;
		}
	}

	void OnGUI () {
		// Bar width is Screen.width/5.5 × health/VidaCheia; at 50 of 100 on an 1100-pixel-wide
		// screen it is 100 px.
		GUI.DrawTexture(new Rect(Screen.width/1.3f, Screen.height/15, Screen.width/5.5f/VidaCheia*VidaDoPersonagem,Screen.height/25), Sangue);

		GUI.DrawTexture(new Rect(Screen.width/1.32f, Screen.height/40, Screen.width/5, Screen.height/8), Contorno);
	}
}
