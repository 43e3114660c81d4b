/*
 * Menu actions: Reinicia clears the saved level and loads transition0, while Continuar loads the
 * saved level index.
 */
using UnityEngine;

public class startGame : MonoBehaviour
{

	void Update ()
	{

	}

	 public void Reinicia()
	{
      PlayerPrefs.DeleteKey("faseSalva");
		Application.LoadLevel("transition0");

	}

	public void Continuar()
	{
		Application.LoadLevel(PlayerPrefs.GetInt("faseSalva"));
	}
}
