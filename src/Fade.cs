/*
 * Draws a full-screen texture over everything each GUI pass, with its alpha drifting toward 0 or 1
 * at fadeSpeed per second; each newly loaded level restarts the fade toward clear.
 */
using UnityEngine;

public class Fade : MonoBehaviour {

	public Texture2D fadeOutTexture;   
	public float fadeSpeed;              
	
	private int drawDepth = -1000;    
	private float alpha = 1.0f;        
	private int fadeDir = -1;

	void OnGUI () {

		alpha += fadeDir * fadeSpeed * Time.deltaTime;	
		alpha = Mathf.Clamp01(alpha);	
		
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
	}
	/// <summary>
	/// Returns fadeSpeed, so a full fade takes about 1/fadeSpeed seconds.
	/// </summary>
	public float BeginFade(int direction)
	{
		fadeDir = direction;
		return(fadeSpeed);                                   
	}

	void OnLevelWasLoaded()
	{
		BeginFade(-1);
	}
}
