/*
 * Runs a three-panel menu (main menu, picture choice, grid size) by turning panel objects on and
 * off within one scene. The chosen thumbnail index and grid size are saved to PlayerPrefs as
 * "ImageSelected", "RowValue" and "ColumnValue", and then build scene 1 is loaded, so the choices
 * reach it only through those keys. Sound, ads and music are looked up by object name on each
 * call, so objects named "SoundManager", "AdsInAppManager", "MusicManager" and "PopupCanvas" must
 * exist whenever these handlers run. A stored replay flag makes Start skip straight to the
 * grid-size panel with the earlier picture still selected.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuUIManager : MonoBehaviour {

	[Header("Scenes Declaration")]
	public Image mainMenu;
	public Image selectImage;
	public Image selectDetails;

	[Header("Select Image Variable Declaration")]
	public Image[] images;
	public Sprite[] thumbnails;
	public GameObject[] thumbnailBorders;
	/// <summary>
	/// Index of the highlighted thumbnail in thumbnailBorders, starting at 0; ThumbnailClicked and
	/// ReplayingGame change it and BeginGamePressed saves it.
	/// </summary>
	int imgCounter;

	[Header("Select Details Variable Declaration")]
	public GameObject firstIcon;
	public GameObject secondIcon;
	public GameObject thirdIcon;
	public GameObject fourthIcon;
	public GameObject fifthIcon;
	public GameObject sixthIcon;

	void Start () {

		// The music is resumed and set back to full volume each time this menu scene starts.
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();
		GameObject.Find ("MusicManager").GetComponent<AudioSource> ().volume = 1f;

		mainMenu.gameObject.SetActive (true);

		// A stored 1 skips straight to the grid-size panel; ReplayingGame clears the flag, so
		// only the next main menu skips.
		if (PlayerPrefs.GetInt ("ReplayPressed") == 1) {
			ReplayingGame ();
		}

		// The banner stays hidden on the main menu and is shown only while the grid-size panel is
		// open.
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().HideBanner ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}

	void Update () {

		// Escape does something only while the main menu panel is active; on the other two panels
		// it is ignored.
		if (Input.GetKeyDown (KeyCode.Escape)) {

			//Applicaion quit popup
			if (mainMenu.gameObject.activeInHierarchy) {
				GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().displayApplicationQuitPopup ();
			}
		}
	}

	//PlayButton
	public void PlayPressed () {
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		mainMenu.gameObject.SetActive (false);
		selectImage.gameObject.SetActive (true);
	}

	//RateUs Button
	public void RateUsPressed () {
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showRateUs ();
	}

	//MoreGames Button
	public void MoreGamesPressed () {
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showMoreApps ();
	}

	#region SelectImageCanvas
	//Thumbnail Selection Buttons
	public void ThumbnailClicked (int num) {

		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// The old border is hidden before the index changes, so only one border shows: clicking 2
		// while 0 is selected hides border 0 and shows border 2. num must be a valid index into
		// thumbnailBorders.
		thumbnailBorders [imgCounter].gameObject.SetActive (false);
		imgCounter = num;
		thumbnailBorders [imgCounter].gameObject.SetActive (true);
	}

	//Next Button
	public void SelectImageNextButtonPressed () {
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		selectImage.gameObject.SetActive (false);
		selectDetails.gameObject.SetActive (true);

		// The six coroutines start together, and each waits its own icon's clip length, so clips
		// of 0.5 s and 1.2 s give popups 0.5 s and 1.2 s after Next.
		StartCoroutine (PlayFirstIconSound ());
		StartCoroutine (PlaySecondIconSound ());
		StartCoroutine (PlayThirdIconSound ());
		StartCoroutine (PlayFourthIconSound ());
		StartCoroutine (PlayFifthIconSound ());
		StartCoroutine (PlaySixthIconSound ());

		// This banner is hidden again by SelectDetailsBackPressed.
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().ShowBanner ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showVideoAd ();
	}

	//Back Button
	public void SelectImageBackPressed () {
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		selectImage.gameObject.SetActive (false);
		mainMenu.gameObject.SetActive (true);
	}
	#endregion

	#region SelectDetailsCanvas
	// 1 = 3*3; 2 = 4*4; 3 = 5*5
	public void BeginGamePressed (int num) {

		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();

		if (num == 1) {
			PlayerPrefs.SetInt ("RowValue", 3);
			PlayerPrefs.SetInt ("ColumnValue", 3);
			PlayerPrefs.Save ();
		} else if (num == 2) {
			PlayerPrefs.SetInt ("RowValue", 4);
			PlayerPrefs.SetInt ("ColumnValue", 4);
			PlayerPrefs.Save ();
		} else if (num == 3) {
			PlayerPrefs.SetInt ("RowValue", 5);
			PlayerPrefs.SetInt ("ColumnValue", 5);
			PlayerPrefs.Save ();
		}

		// This is 0 if no thumbnail was clicked in this scene and no replay set it.
		PlayerPrefs.SetInt ("ImageSelected", imgCounter);
		PlayerPrefs.Save ();

		// The game scene is loaded by build index, so it must sit at index 1 in the build
		// settings.
		SceneManager.LoadScene (1);
	}

	//Back Button
	public void SelectDetailsBackPressed () {
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		selectDetails.gameObject.SetActive (false);
		selectImage.gameObject.SetActive (true);

		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().HideBanner ();
	}
	#endregion

	#region Icon Sound
	/// <summary>
	/// The icon needs an Animation component with a clip; the wait uses scaled time, so the sound
	/// comes later if Time.timeScale is below 1.
	/// </summary>
	IEnumerator PlayFirstIconSound () {

		yield return new WaitForSeconds (firstIcon.GetComponent<Animation> ().clip.length);
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().PlayPopup ();
	}

	IEnumerator PlaySecondIconSound () {

		yield return new WaitForSeconds (secondIcon.GetComponent<Animation> ().clip.length);
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().PlayPopup ();;
	}

	IEnumerator PlayThirdIconSound () {

		yield return new WaitForSeconds (thirdIcon.GetComponent<Animation> ().clip.length);
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().PlayPopup ();;
	}

	IEnumerator PlayFourthIconSound () {

		yield return new WaitForSeconds (fourthIcon.GetComponent<Animation> ().clip.length);
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().PlayPopup ();;
	}

	IEnumerator PlayFifthIconSound () {

		yield return new WaitForSeconds (fifthIcon.GetComponent<Animation> ().clip.length);
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().PlayPopup ();;
	}

	IEnumerator PlaySixthIconSound () {

		yield return new WaitForSeconds (sixthIcon.GetComponent<Animation> ().clip.length);
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().PlayPopup ();;
	}
	#endregion

	/// <summary>
	/// Start calls this only when the stored "ReplayPressed" value is 1; it opens the grid-size
	/// panel without the picture screen.
	/// </summary>
	void ReplayingGame () {

		mainMenu.gameObject.SetActive (false);
		selectDetails.gameObject.SetActive (true);

		// The picture being replayed stays selected, or BeginGamePressed would store 0 over it.
		thumbnailBorders [imgCounter].gameObject.SetActive (false);
		// The saved index must still be within thumbnailBorders, or the next line throws.
		imgCounter = PlayerPrefs.GetInt ("ImageSelected");
		thumbnailBorders [imgCounter].gameObject.SetActive (true);

		PlayerPrefs.SetInt ("ReplayPressed", 0);
		PlayerPrefs.Save ();
	}
}
