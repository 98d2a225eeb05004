// Stand-in for the Unity engine's audio, animation, rendering, UI and math types (UnityEngine,
// UnityEngine.UI). Nothing is drawn or heard: each line on stdout says what a player would see or
// hear. Clips, sprites and materials are named blank placeholders.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine {

	public class AudioClip : Object {
	}

	public class AnimationClip : Object {

		public float length;
	}

	public class Sprite : Object {
	}

	public class Material : Object {
	}

	public class AudioSource : Component {

		public AudioClip clip;
		public float volume = 1;
		bool on = true;
		bool playing;

		public bool isPlaying {
			get { return playing; }
		}

		// Off stops it; back on plays it again, as the engine's Play On Awake does.
		public bool enabled {
			get { return on; }
			set {
				bool wasOn = on;
				on = value;
				playing = playing && value;
				if (value && !wasOn) {
					Play ();
				}
			}
		}

		// A disabled source stays silent.
		public void Play () {
			if (on && clip != null) {
				playing = true;
				Console.WriteLine ("sound: " + clip.name);
			}
		}
	}

	public class Animation : Component {

		public AnimationClip clip;

		public void Play (string animation) {
			Console.WriteLine ("animation: " + animation);
		}
	}

	public class MeshRenderer : Component {

		Material shown;

		public Material material {
			get { return shown; }
			set {
				shown = value;
				Console.WriteLine ("material of " + name + ": " + value.name);
			}
		}
	}

	public class Camera : Component {

		public float orthographicSize = 5;

		public static Camera main {
			get { return Object.FindObjectsOfType<Camera> ().FirstOrDefault (); }
		}
	}

	public struct Vector2 {

		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public float magnitude {
			get { return (float)Math.Sqrt (x * x + y * y); }
		}

		public static Vector2 operator - (Vector2 a, Vector2 b) {
			return new Vector2 (a.x - b.x, a.y - b.y);
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
		}
	}

	public struct Quaternion {

		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get { return new Quaternion (0, 0, 0, 1); }
		}
	}

	public static class Random {

		static System.Random random = new System.Random ();

		// The upper bound is exclusive.
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Mathf {

		public static float Max (float a, float b) {
			return Math.Max (a, b);
		}
	}

	public class HeaderAttribute : Attribute {

		public HeaderAttribute (string header) {
		}
	}

	public class HideInInspector : Attribute {
	}
}

namespace UnityEngine.UI {

	public class Image : Component {

		Sprite shown;

		public Sprite sprite {
			get { return shown; }
			set {
				shown = value;
				Console.WriteLine ("sprite of " + name + ": " + value.name);
			}
		}
	}
}
