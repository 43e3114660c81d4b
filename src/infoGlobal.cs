/*
 * Holds the shared round number rodada read by SpawnInimigo, and each frame writes a PlayerPrefs
 * flag of 1 for rounds 2 to 5.
 */
using UnityEngine;

public class infoGlobal : MonoBehaviour {

	public int valor;
	public int valorIni;
	public int rodada = 1;
	public enum Rodando{PLAY, PAUSE};
	
	void Start () {
		rodada = 1;
		valor = 1;
		valorIni = 1;
	}
	
	void Update () {
		if (rodada == 2) {
			PlayerPrefs.SetInt("c44", 1);
				}
		if (rodada == 3) {
			PlayerPrefs.SetInt("c46", 1);
				}
		if (rodada == 4) {
			PlayerPrefs.SetInt("c47", 1);
				}
		if (rodada == 5) {
			PlayerPrefs.SetInt("c48", 1);
				}
	}
}
