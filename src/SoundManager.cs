/*
 * Keeps one sound object alive across scene loads and destroys any later copy in Awake. Every Play
 * method puts its clip on the same AudioSource and starts it, so a new sound cuts off the one
 * already playing.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioClip soundToPlay;
	public AudioClip popupSound;
	public AudioClip correctSound;
	public AudioClip winningSound;

	/// <summary>
	/// Holds the surviving instance; OnDestroy clears it only when the destroyed object is that
	/// instance, so a removed copy does not clear it.
	/// </summary>
	private static SoundManager instance = null;

	void Awake() {

		if (instance) {

			// DestroyImmediate removes the copy at once, before other scripts' Start methods look
			// up "SoundManager" by name.
			DestroyImmediate(gameObject);

		} else {
			DontDestroyOnLoad(gameObject);

			instance = this;
		}
	}

	void Start()
	{
		DontDestroyOnLoad (gameObject);
	}

	void Update () {
	}

	void OnDestroy() {

		if (instance == this) {

			instance = null;
		}
	}

	public void playSound() {
		GetComponent<AudioSource>().clip = soundToPlay;
		GetComponent<AudioSource> ().Play ();
	}

	public void PlayPopup () {
		GetComponent<AudioSource>().clip = popupSound;
		GetComponent<AudioSource> ().Play ();
	}

	public void PlayWinningSound () {
		GetComponent<AudioSource>().clip = winningSound;
		GetComponent<AudioSource> ().Play ();
	}

	public void PlayCorrectSound () {
		GetComponent<AudioSource>().clip = correctSound;
		GetComponent<AudioSource> ().Play ();
	}
}
