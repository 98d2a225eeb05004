using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI; 

public class Loading : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Checked every frame until scene index 2 has fully streamed in.
		if(Application.GetStreamProgressForLevel(2) == 1) { // pos 2 bundle must be added in bundle setting
			// Wait uses scaled time, which never elapses at time scale 0.
			Time.timeScale=1;
			StartCoroutine(Wait());
		}
	}

	IEnumerator Wait(){
		yield return new WaitForSeconds(5);
		SceneManager.LoadScene(2);
	}
}
