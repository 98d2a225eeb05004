/*
 * Drags this object by the mouse movement while the left button is held, and keeps its local x and
 * y within -4 to 4. Another script sets the public piecePickedUp flag to pause dragging, and
 * MakePiecePickedUpFalse, run as a coroutine, clears it again after half a second.
 */
using UnityEngine;
using System.Collections;

public class PanMouse : MonoBehaviour {

	private Vector3 lastPosition;

	[HideInInspector]
	public bool piecePickedUp;

	/// <summary>
	/// World units moved per pixel of mouse travel: a 100-pixel drag moves 5 units.
	/// </summary>
	private float mouseSensitivity = 0.05f;

	void Start () {
	}

	void Update () {

		// The clamp runs before this frame's move, so a drag can pass ±4 for one frame before the
		// next Update pulls it back.
		SetBounds ();

		if (!piecePickedUp) {

			Debug.Log ("Piece is not picked up");

			if (Input.GetMouseButtonDown (0)) {
				// Storing the press position makes the first held frame's delta zero, so the
				// object does not jump by the gap since the last drag.
				lastPosition = Input.mousePosition;
			}

			if (Input.GetMouseButton (0)) {  

				Vector3 delta = Input.mousePosition - lastPosition;

				// Translate works in local space by default, so a rotated object moves along its
				// own axes.
				transform.Translate (delta.x * mouseSensitivity, delta.y * mouseSensitivity, 0f);
				lastPosition = Input.mousePosition; 
			}
		}
	}

	void SetBounds() {

		Debug.Log ("Setting bounds");

		if (transform.localPosition.x < -4f) {
			transform.localPosition = new Vector3 (-4f, transform.localPosition.y, transform.localPosition.z);
		}
		if (transform.localPosition.x > 4f) {
			transform.localPosition = new Vector3 (4f, transform.localPosition.y, transform.localPosition.z);
		}
		if (transform.localPosition.y < -4f) {
			transform.localPosition = new Vector3 (transform.localPosition.x, -4f, transform.localPosition.z);
		}
		if (transform.localPosition.y > 4f) {
			transform.localPosition = new Vector3 (transform.localPosition.x, 4f, transform.localPosition.z);
		}
	}

	public IEnumerator MakePiecePickedUpFalse() {

		yield return new WaitForSeconds (0.5f);

		Debug.Log ("Picked up piece false");

		piecePickedUp = false;
	}
}
