/*
 * Drags this object by the mouse movement, like PanMouse, and moves the separate camera object by
 * the same amount while shouldMoveCamera is true. SetBounds clamps local x and y to the range -4
 * to 4 and clears the flag when it has to clamp, so the camera stops following at the edge.
 * Dragging pauses while piecePickedUp is set.
 */
using UnityEngine;
using System.Collections;

public class Test : MonoBehaviour {

	public GameObject camera;

	private Vector3 lastPosition;

	[HideInInspector]
	public bool piecePickedUp;

	private float mouseSensitivity = 0.05f;

	/// <summary>
	/// Starts true; SetBounds sets it again each frame.
	/// </summary>
	private bool shouldMoveCamera = true;

	void Start () {
	}

	void Update () {

		SetBounds ();

		if (!piecePickedUp) {

			Debug.Log ("Piece is not picked up");

			if (Input.GetMouseButtonDown (0)) {
				lastPosition = Input.mousePosition;
			}

			if (Input.GetMouseButton (0)) {  

				Vector3 delta = Input.mousePosition - lastPosition;
				if (shouldMoveCamera) {
					// The camera and this object move by the same delta, so they move together
					// until the flag is cleared.
					camera.transform.Translate (delta.x * mouseSensitivity, delta.y * mouseSensitivity, 0f);
				}
				transform.Translate (delta.x * mouseSensitivity, delta.y * mouseSensitivity, 0f);
				lastPosition = Input.mousePosition; 
			}
		}
	}

	void SetBounds() {

		Debug.Log ("Setting bounds");

		if (transform.localPosition.x < -4f) {
			transform.localPosition = new Vector3 (-4f, transform.localPosition.y, transform.localPosition.z);
			shouldMoveCamera = false;
		}
		if (transform.localPosition.x > 4f) {
			transform.localPosition = new Vector3 (4f, transform.localPosition.y, transform.localPosition.z);
			shouldMoveCamera = false;
		}
		if (transform.localPosition.y < -4f) {
			transform.localPosition = new Vector3 (transform.localPosition.x, -4f, transform.localPosition.z);
			shouldMoveCamera = false;
		}
		if (transform.localPosition.y > 4f) {
			transform.localPosition = new Vector3 (transform.localPosition.x, 4f, transform.localPosition.z);
			shouldMoveCamera = false;
		}

		// The checks are strict, so after a clamp to exactly 4 the flag stays false. For example,
		// x of 4.3 is clamped to 4 and the camera stops; dragging back to 3.9 sets the flag again
		// on the next frame.
		if (transform.localPosition.x > -4f &&
			transform.localPosition.x < 4f &&
			transform.localPosition.y > -4f &&
			transform.localPosition.y < 4f) {
			Debug.Log ("Making camera mooooooove");
			shouldMoveCamera = true;
		}
	}

	public IEnumerator MakePiecePickedUpFalse() {

		// Waits half a second of scaled time before dragging can resume.
		yield return new WaitForSeconds (0.5f);

		Debug.Log ("Picked up piece false");

		piecePickedUp = false;
	}
}
