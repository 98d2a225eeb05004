/*
 * Changes the main camera's orthographic size as two touches pinch together or spread apart, and
 * keeps the size between 2 and 7. Zooming pauses while the public piecePickedUp flag is set.
 */
using UnityEngine;

public class PinchZoom : MonoBehaviour {

	[HideInInspector]
	public bool piecePickedUp;

	private float perspectiveZoomSpeed = 0.5f;
	private float orthoZoomSpeed = 0.5f;

	void Start () {
	}

	void Update () {

		// The clamp runs before the zoom, so an out-of-range size can last one frame; the Max(…,
		// 0.1) only keeps it positive in that frame.
		SetBounds ();

		if (!piecePickedUp && Input.touchCount == 2) {

			Touch touchZero = Input.GetTouch (0);
			Touch touchOne = Input.GetTouch (1);

			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

			// This is positive when the fingers move closer, which grows the size and zooms out: a
			// gap going from 300 to 280 pixels adds 20 × 0.5 = 10.
			float deltaMagDiff = prevTouchDeltaMag - touchDeltaMag;

			Camera.main.orthographicSize += deltaMagDiff * orthoZoomSpeed;
			Camera.main.orthographicSize = Mathf.Max (Camera.main.orthographicSize, 0.1f);
		}
	}

	void SetBounds() {
		
		if (Camera.main.orthographicSize > 7f) {
			Camera.main.orthographicSize = 7f;
		}

		if (Camera.main.orthographicSize < 2f) {
			Camera.main.orthographicSize = 2f;
		}
	}
}
