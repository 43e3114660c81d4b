/*
 * Plays sound effects through one shared AudioSource. Start stores the component in instance, and
 * the static playSound uses it to set the volume and fire the clip matching the soundGame value.
 */
using UnityEngine;

public enum soundGame
{
	SLASH,
	JUMP,
	FUMACA,
	explosion
};

public class soundController : MonoBehaviour {
	public  AudioClip slash,jump;
	public AudioSource Audio;
	public AudioClip fumaca;
	public AudioClip explosion;
	public static soundController instance;

	// Use this for initialization
	void Start () {
		instance = this;
	}

	/// <summary>
	/// SLASH plays at half volume and the rest at full. The volume stays set on the AudioSource
	/// until the next call. A call before Start finds instance null.
	/// </summary>
	public static void playSound(soundGame currentSound){
		switch (currentSound) {
		case soundGame.SLASH:
			instance.Audio.volume = 0.5f;
			instance.Audio.PlayOneShot(instance.slash);
			break;
		case soundGame.JUMP:
			instance.Audio.volume = 1;
			instance.Audio.PlayOneShot(instance.jump);
			break;
		case soundGame.FUMACA:
			instance.Audio.volume = 1;
			instance.Audio.PlayOneShot(instance.fumaca);
			break;
		case soundGame.explosion:
			instance.Audio.volume = 1;
			instance.Audio.PlayOneShot(instance.explosion);
			break;

		default:
			break;
		}
	}

}
