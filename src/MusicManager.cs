using UnityEngine;

public class MusicManager : MonoBehaviour {

	private static MusicManager instance = null;

	/// <summary>
	/// Like SoundManager, the first instance survives scene loads and any later copy is destroyed
	/// at once, so only one music ever plays.
	/// </summary>
	void Awake() {

		if (instance) {

			DestroyImmediate(gameObject);

		} else {
			DontDestroyOnLoad(gameObject);

			instance = this;
		}
	}

	void OnDestroy() {

		if (instance == this) {

			instance = null;
		}
	}

	// Turns the music back on, and plays it unless it is playing already.
	public void resumeMusic() {
		GetComponent<AudioSource> ().enabled = true;
		if (!GetComponent<AudioSource> ().isPlaying) {
			GetComponent<AudioSource> ().Play ();
		}
	}
}
