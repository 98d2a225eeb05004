/*
 * Drives the in-game UI: pausing and resuming through Time.timeScale, the slide-out button menu,
 * the music toggle, the win screen and advancing the level, with scene changes to scene 0 and
 * scene 1. It looks up MusicManager, SoundManager and AdsInAppManager by object name on each call,
 * so those objects must exist in the loaded scene or survive into it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using System.Collections;

public class MainGameUIManager : MonoBehaviour {

	public GameObject menuButton;

	/// <summary>
	/// 0 means the buttons are slid in and 1 means they are slid out; MenuButtonPressed flips
	/// between the two.
	/// </summary>
	int menuButtonCounter;

	public GameObject pauseCanvas;
	public GameObject winSplash;

	public GameObject pauseButton;
	public GameObject restartButton;
	public GameObject mainMenuButton;
	public GameObject musicButton;

	public Sprite musicOnSprite;
	public Sprite musicOffSprite;

	public Image helpText;
	public Material[] backgroundMaterials;
	public GameObject backgroundQuad;


	void Start () {

		GameObject.Find ("MusicManager").GetComponent<AudioSource> ().volume = 0.3f;

		// The help image is shown at every start and hides itself after five seconds.
		HelpTextPressed ();


		//////...........fullscreen background
		ChangeBackground();

	}
	

	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Pause opens only when the pause canvas is not already showing, so repeated presses
			// do not replay the sound or the ad calls.
			if (!pauseCanvas.gameObject.activeInHierarchy) {
				PauseClicked ();
			} 
		}

	}

	public void MenuButtonPressed(){

		if (menuButtonCounter == 0) {
			menuButtonCounter = 1;
			pauseButton.GetComponent<Animation> ().Play ("PauseSlideOut");
			restartButton.GetComponent<Animation> ().Play ("RestartSlideOut");
			mainMenuButton.GetComponent<Animation> ().Play ("MenuSlideOut");
			musicButton.GetComponent<Animation> ().Play ("MusicSlideOut");
			// Rotates the menu button to mark the open state; the other branch restores the
			// identity rotation.
			menuButton.GetComponent<RectTransform> ().transform.rotation = new Quaternion (0, 0, 180, 0);
		} 
		else if (menuButtonCounter == 1) {
			menuButtonCounter = 0;
			pauseButton.GetComponent<Animation> ().Play ("PauseSlideIn");
			restartButton.GetComponent<Animation> ().Play ("RestartSlideIn");
			mainMenuButton.GetComponent<Animation> ().Play ("MenuSlideIn");
			musicButton.GetComponent<Animation> ().Play ("MusicSlideIn");
			menuButton.GetComponent<RectTransform> ().transform.rotation = Quaternion.identity;
		}

	}

	public void PauseClicked(){

		//play press sound
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();

		//pause game
		Time.timeScale = 0;
		pauseCanvas.gameObject.SetActive (true);
		// Every pause requests both an interstitial and a video ad, and game time stays frozen
		// until ResumeClicked sets timeScale back to 1.
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showVideoAd();

	}

	public void MainMenuClicked(){

		//play press sound
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();

		SceneManager.LoadScene (0);
	}

	public void RestartClicked(){

		//play press sound
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();

		SceneManager.LoadScene (1);
	}


	public void ResumeClicked(){

		//play press sound
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();

		Time.timeScale = 1;
		pauseCanvas.gameObject.SetActive (false);
	}


	public void MusicButtonClicked(){

		//play press sound
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();

		// The AudioSource's enabled flag serves as the music state; it is flipped, and the button
		// sprite is swapped to match.
		if (GameObject.Find ("MusicManager").GetComponent<MusicManager> ().GetComponent<AudioSource> ().enabled) {

			//music is on
			musicButton.GetComponent<Image> ().sprite = musicOffSprite;
			GameObject.Find ("MusicManager").GetComponent<MusicManager> ().GetComponent<AudioSource> ().enabled = false;

		} else if (!GameObject.Find ("MusicManager").GetComponent<MusicManager> ().GetComponent<AudioSource> ().enabled) {

			//music is off
			musicButton.GetComponent<Image> ().sprite = musicOnSprite;
			GameObject.Find ("MusicManager").GetComponent<MusicManager> ().GetComponent<AudioSource> ().enabled = true;
		}

	}


	public void DisplayWinSplash(){
		
		// play winning sound
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().PlayWinningSound ();

		// display win splash
		winSplash.gameObject.SetActive (true);

		// display video ad
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager>().showVideoAd();
	}

	public void WinNextLevelPressed(){

		//play press sound
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();

		//update image selected
		int currentImage = PlayerPrefs.GetInt ("ImageSelected");
		// ImageSelected reads as 0 when unset and is capped at 29: 28 becomes 29, but 29 stays 29,
		// so the same image reloads.
		if (currentImage < 29) {
			PlayerPrefs.SetInt ("ImageSelected", currentImage + 1);
			PlayerPrefs.Save ();
		}

		//restart game
		SceneManager.LoadScene (1);
	}

	public void WinReplayPressed(){

		//play press sound
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();

		// This flag is saved for the main menu scene to read; this script only sets it.
		PlayerPrefs.SetInt ("ReplayPressed", 1);
		PlayerPrefs.Save ();

		//load main menu
		SceneManager.LoadScene (0);
	}

	public void WinMenuPressed(){

		//play press sound
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();

		SceneManager.LoadScene (0);
	}

	public void HelpTextPressed(){
		GameObject.Find ("SoundManager").GetComponent<SoundManager>().playSound();
		helpText.gameObject.SetActive (true);
		StartCoroutine (DisableHelpText());
	}

	IEnumerator DisableHelpText(){

		// WaitForSeconds counts scaled time, so while the game is paused at timeScale 0 the help
		// image stays up until play resumes.
		yield return new WaitForSeconds (5);
		helpText.gameObject.SetActive (false);
	}

	/// <summary>
	/// Random.Range with ints excludes the upper bound, so any index from 0 to Length - 1 can be
	/// picked, and the array needs at least one material.
	/// </summary>
	private void ChangeBackground(){

		//assign random material
		backgroundQuad.GetComponent<MeshRenderer> ().material = backgroundMaterials [Random.Range(0,backgroundMaterials.Length)];

	}


}
