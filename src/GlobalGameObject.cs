/*
 * Keeps one object alive across scene loads and, on first launch only, seeds PlayerPrefs with
 * per-image flags. Awake decides which instance survives, and Start writes the defaults once and
 * saves them.
 */
using UnityEngine;

public class GlobalGameObject : MonoBehaviour {


	static GlobalGameObject instance = null;

	/// <summary>
	/// The first instance claims the static slot and survives scene loads; any later copy, such as
	/// one in a reloaded scene, destroys itself at once.
	/// </summary>
	void Awake(){

		//to make this class globally accessible
		if (instance) {
			DestroyImmediate (gameObject);
		} else {
			DontDestroyOnLoad(gameObject);
			instance = this;	
		}
	}


	void Start () {

		//If the game is opened first time, then this if statement will pass

		if(PlayerPrefs.HasKey("settingsDone26")){

		}
		else{

			PlayerPrefs.SetInt("settingsDone26", 2000);

			// Images 0 to 4 start at 0, and images 5 to 30 start at 1.
			PlayerPrefs.SetInt("Img0Downloaded",0);
			PlayerPrefs.SetInt("Img1Downloaded",0);

			PlayerPrefs.SetInt("Img2Downloaded",0);
			PlayerPrefs.SetInt("Img3Downloaded",0);
			PlayerPrefs.SetInt("Img4Downloaded",0);

			PlayerPrefs.SetInt("Img5Downloaded",1);
			PlayerPrefs.SetInt("Img6Downloaded",1);
			PlayerPrefs.SetInt("Img7Downloaded",1);
			PlayerPrefs.SetInt("Img8Downloaded",1);
			PlayerPrefs.SetInt("Img9Downloaded",1);
			PlayerPrefs.SetInt("Img10Downloaded",1);

			PlayerPrefs.SetInt("Img11Downloaded",1);
			PlayerPrefs.SetInt("Img12Downloaded",1);
			PlayerPrefs.SetInt("Img13Downloaded",1);
			PlayerPrefs.SetInt("Img14Downloaded",1);
			PlayerPrefs.SetInt("Img15Downloaded",1);
			PlayerPrefs.SetInt("Img16Downloaded",1);
			PlayerPrefs.SetInt("Img17Downloaded",1);
			PlayerPrefs.SetInt("Img18Downloaded",1);
			PlayerPrefs.SetInt("Img19Downloaded",1);
			PlayerPrefs.SetInt("Img20Downloaded",1);


			PlayerPrefs.SetInt("Img21Downloaded",1);
			PlayerPrefs.SetInt("Img22Downloaded",1);
			PlayerPrefs.SetInt("Img23Downloaded",1);
			PlayerPrefs.SetInt("Img24Downloaded",1);
			PlayerPrefs.SetInt("Img25Downloaded",1);
			PlayerPrefs.SetInt("Img26Downloaded",1);
			PlayerPrefs.SetInt("Img27Downloaded",1);
			PlayerPrefs.SetInt("Img28Downloaded",1);
			PlayerPrefs.SetInt("Img29Downloaded",1);
			PlayerPrefs.SetInt("Img30Downloaded",1);

			PlayerPrefs.Save ();

		}

		DontDestroyOnLoad (gameObject);

	}

	void OnDestroy () {
		// Guarded so that destroying a duplicate does not clear the slot held by the surviving
		// instance.
		if (instance == this) {
			instance = null;
		}
	}
}
