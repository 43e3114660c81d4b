/*
 * Shows the score and record that PlayerController saved in PlayerPrefs under "pontos" and
 * "recorde".
 */
using UnityEngine;
using UnityEngine.UI;

public class gameOver : MonoBehaviour {
	public Text pontos;
	public Text recorde;
	void Start () {
		pontos.text = PlayerPrefs.GetInt("pontos").ToString();
		recorde.text = PlayerPrefs.GetInt ("recorde").ToString ();
	}
	
	void Update () {
	
	}
}
