// The engine's part: builds the scenes of the build list with the objects the scripts look up,
// starts the game at scene 0, runs frames and hands typed input to the scripts (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program {

	/// <summary>
	/// Prefs live in .jigsaw-prefs in the user's profile. The loop reads one command per line until
	/// input ends or Application.Quit sets Host.quit, which is checked before each read.
	/// </summary>
	static void Main () {
		Boot (Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".jigsaw-prefs"));
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			Command (line);
		}
	}

	// Registers the build list and starts the game, its prefs kept in prefsFile.
	public static void Boot (string prefsFile) {
		// So that float.Parse and printed floats use a dot on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Application.bundleIdentifier = "com.example.jigsaw";
		Host.scenes [0] = LoadingScene;
		Host.scenes [1] = GameScene;
		Host.scenes [2] = MainMenuScene;
		Host.scenes [3] = TestScene;
		Host.Boot (prefsFile);
	}

	public static void Command (string line) {
		string[] word = line.Split (' ');
		switch (word [0]) {
		case "wait":
			// Runs round(S / 0.02) frames: wait 0.1 is 5 frames, and wait 6 is 300.
			Host.Run (float.Parse (word [1]));
			break;
		case "call":
			// What a button does: the public method on the live behaviour that has it.
			MonoBehaviour target = Object.FindObjectsOfType<MonoBehaviour> ().FirstOrDefault (b => b.GetType ().GetMethod (word [1]) != null);
			if (target) {
				// The remaining words become boxed ints, so call BeginGamePressed 1 invokes
				// BeginGamePressed(1) through Host.Send.
				Host.Send (target, word [1], word.Skip (2).Select (w => (object)int.Parse (w)).ToArray ());
			} else {
				Console.Error.WriteLine ("nothing live has " + word [1]);
			}
			// The frame lets Start and Update run and performs any scene load the method asked
			// for, since loads happen only at a frame's end.
			Host.Frame ();
			break;
		case "key":
			// The argument is not read; the frame's end releases the key.
			Input.keysDown.Add (KeyCode.Escape);
			Host.Frame ();
			break;
		case "drag":
			// Frame one presses at the screen middle. The frame's end clears input, so frame two
			// holds the button at the offset, (440, 280) for drag 40 -20, and frame three sees it
			// released.
			Input.mousePosition = new Vector3 (400, 300, 0);
			Input.mouseButtonDown = Input.mouseButton = true;
			Host.Frame ();
			Input.mousePosition = new Vector3 (400 + float.Parse (word [1]), 300 + float.Parse (word [2]), 0);
			Input.mouseButton = true;
			Host.Frame ();
			Host.Frame ();
			foreach (Transform dragged in Object.FindObjectsOfType<Transform> ()) {
				if (dragged.GetComponent<Camera> () || dragged.GetComponent<Test> ()) {
					Console.WriteLine (dragged.name + " at " + dragged.localPosition);
				}
			}
			break;
		case "pinch":
			// Two fingers about the middle of the screen, whose gap goes from one size to the other.
			float from = float.Parse (word [1]), to = float.Parse (word [2]);
			// A frame earlier, each finger stood at its position minus its delta, 400 ± from / 2:
			// pinch 100 104 puts them at 348 and 452, having come from 350 and 450.
			Input.touches = new Touch[] {
				new Touch { position = new Vector2 (400 - to / 2, 300), deltaPosition = new Vector2 ((from - to) / 2, 0) },
				new Touch { position = new Vector2 (400 + to / 2, 300), deltaPosition = new Vector2 ((to - from) / 2, 0) }
			};
			// Touches last for the first frame only.
			Host.Frame ();
			Host.Frame ();
			Console.WriteLine ("camera size: " + Camera.main.orthographicSize);
			break;
		case "load":
			// LoadScene only records the index; the frame builds the scene at its end, after
			// destroying the objects not kept by DontDestroyOnLoad.
			SceneManager.LoadScene (int.Parse (word [1]));
			Host.Frame ();
			break;
		default:
			Console.Error.WriteLine ("commands: wait S, call Method [int], key escape, drag DX DY, pinch FROM TO, load N");
			break;
		}
	}

	// 0: the loading screen, and the objects that live across scenes.
	static void LoadingScene () {
		new GameObject ("Loading").AddComponent<Loading> ();
		new GameObject ("GlobalGameObject").AddComponent<GlobalGameObject> ();
		GameObject sound = new GameObject ("SoundManager");
		// Added first because AddComponent sends Awake at once, so the source already exists when
		// the manager's Awake runs.
		sound.AddComponent<AudioSource> ();
		SoundManager sounds = sound.AddComponent<SoundManager> ();
		sounds.soundToPlay = new AudioClip { name = "Press" };
		sounds.popupSound = new AudioClip { name = "Popup" };
		sounds.correctSound = new AudioClip { name = "Correct" };
		sounds.winningSound = new AudioClip { name = "Winning" };
		GameObject music = new GameObject ("MusicManager");
		music.AddComponent<AudioSource> ().clip = new AudioClip { name = "Music" };
		// On a later load of scene 0, the kept instance makes this copy's Awake destroy its
		// object, and AddComponent then skips OnEnable for it.
		music.AddComponent<MusicManager> ();
		new GameObject ("AdsInAppManager").AddComponent<AdsInappManager> ();
	}

	// 1: the game.
	static void GameScene () {
		MainGameUIManager ui = new GameObject ("MainGameUIManager").AddComponent<MainGameUIManager> ();
		ui.menuButton = UI ("MenuButton", true);
		ui.pauseButton = SlidingButton ("PauseButton");
		ui.restartButton = SlidingButton ("RestartButton");
		ui.mainMenuButton = SlidingButton ("MainMenuButton");
		ui.musicButton = SlidingButton ("MusicButton");
		ui.musicButton.AddComponent<Image> ();
		ui.musicOnSprite = new Sprite { name = "MusicOn" };
		ui.musicOffSprite = new Sprite { name = "MusicOff" };
		ui.pauseCanvas = UI ("PauseCanvas", false);
		ui.winSplash = UI ("WinSplash", false);
		ui.helpText = UI ("HelpText", false).AddComponent<Image> ();
		ui.backgroundMaterials = new Material[] { new Material { name = "Forest" }, new Material { name = "Sea" }, new Material { name = "Sky" } };
		ui.backgroundQuad = new GameObject ("Background");
		ui.backgroundQuad.AddComponent<MeshRenderer> ();
		// Camera.main in the stub is the first active Camera, the one that drag and pinch report
		// on.
		GameObject camera = new GameObject ("Main Camera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<PanMouse> ();
		camera.AddComponent<PinchZoom> ();
	}

	// 2: the main menu.
	static void MainMenuScene () {
		MainMenuUIManager ui = new GameObject ("MainMenuUIManager").AddComponent<MainMenuUIManager> ();
		ui.mainMenu = UI ("MainMenu", true).AddComponent<Image> ();
		ui.selectImage = UI ("SelectImage", false).AddComponent<Image> ();
		ui.selectDetails = UI ("SelectDetails", false).AddComponent<Image> ();
		ui.thumbnailBorders = Enumerable.Range (0, 30).Select (i => UI ("Border" + i, i == 0)).ToArray ();
		GameObject[] icons = Enumerable.Range (1, 6).Select (i => UI ("Icon" + i, true)).ToArray ();
		for (int i = 0; i < icons.Length; i++) {
			// Clip lengths run from 0.2 s for Icon1 to 1.2 s for Icon6.
			icons [i].AddComponent<Animation> ().clip = new AnimationClip { name = "IconPopIn", length = 0.2f * (i + 1) };
		}
		ui.firstIcon = icons [0];
		ui.secondIcon = icons [1];
		ui.thirdIcon = icons [2];
		ui.fourthIcon = icons [3];
		ui.fifthIcon = icons [4];
		ui.sixthIcon = icons [5];
		new GameObject ("PopupCanvas").AddComponent<PopUpManager> ().applicationQuitPopup = UI ("QuitPopup", false);
	}

	// 3: Test's scene.
	static void TestScene () {
		GameObject camera = new GameObject ("Main Camera");
		camera.AddComponent<Camera> ();
		// Set after Test's Awake but before any frame, so it is in place by Start.
		new GameObject ("Test").AddComponent<Test> ().camera = camera;
	}

	/// <summary>
	/// The RectTransform replaces the Transform that the GameObject constructor added; SetActive
	/// prints nothing while a scene is being built.
	/// </summary>
	static GameObject UI (string name, bool shown) {
		GameObject ui = new GameObject (name);
		ui.AddComponent<RectTransform> ();
		ui.SetActive (shown);
		return ui;
	}

	static GameObject SlidingButton (string name) {
		GameObject button = UI (name, true);
		button.AddComponent<Animation> ();
		return button;
	}
}
