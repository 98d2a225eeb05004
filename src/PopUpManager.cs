using UnityEngine;

public class PopUpManager : MonoBehaviour {

	public GameObject applicationQuitPopup;

	public void displayApplicationQuitPopup () {
		applicationQuitPopup.SetActive (true);
	}

	//Quit popup's Yes Button
	public void quitApplication () {
		Application.Quit ();
	}

	//Quit popup's No Button
	public void hideApplicationQuitPopup () {
		applicationQuitPopup.SetActive (false);
	}
}
