// The start: plays the engine's part. It builds the scene in code (the game, or the limb test rig),
// runs the frames, and turns typed lines into controller input, clicks on screen and contacts.
using System;
using Rewired;
using UnityEngine;
using UnityEngine.UI;

public static class Game {
	static GameObject pauseCanvas;

	public static void Main (string[] args)
	{
		Begin (args.Length > 0 && args [0] == "rig");
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Run (line);
		}
		ReInput.Disconnect (0, "Joystick 1");
		ReInput.Disconnect (1, "Joystick 2");
	}

	/// <summary>
	/// Loads the game scene (build index 1) or the rig, runs the frame it loads in, and connects two
	/// joysticks.
	/// </summary>
	public static void Begin (bool rig)
	{
		Engine.Reset ();
		Engine.builders [1] = BuildGameScene;
		if (rig) {
			BuildRig ();
		} else {
			Engine.Load (1);
		}
		Engine.Frame ();
		ReInput.Connect (0, "Joystick 1");
		ReInput.Connect (1, "Joystick 2");
	}

	/// <summary>
	/// One typed line: an optional count of frames, then `click OBJECT METHOD`, `pause`, `brush N`,
	/// or the actions held in that frame (`ButtonAction6`, `Stick1ActionX=-1`, `2:` for player 2).
	/// </summary>
	public static void Run (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		int frames;
		if (words.Length > 0 && int.TryParse (words [0], out frames)) {
			words = words [1..];
		} else {
			frames = 1;
		}
		bool brushing = words.Length == 2 && words [0] == "brush";
		for (int frame = 0; frame < frames && !Engine.quit; frame++) {
			if (words.Length == 3 && words [0] == "click") {
				GameObject shown = GameObject.Find (words [1]);
				if (shown != null) {
					MonoBehaviour script = shown.GetComponent<MonoBehaviour> ();
					script.GetType ().GetMethod (words [2]).Invoke (script, null);
				}
			} else if (words.Length == 1 && words [0] == "pause") {
				pauseCanvas.SetActive (true);
			} else if (!brushing) {
				foreach (string word in words) {
					string[] action = word.Replace ("2:", "").Split ('=');
					ReInput.players.GetPlayer (word.StartsWith ("2:") ? 1 : 0).Hold (action [0], action.Length > 1 ? float.Parse (action [1]) : 1);
				}
			}
			Engine.Frame ();
			// The physics' part, after a new scene's scripts have started: a brush stroke, falling gel.
			if (brushing) {
				GameObject mouth = GameObject.Find ("Mouth" + words [1]);
				Collider2D brush = GameObject.Find ("Brush" + words [1]).GetComponent<Collider2D> ();
				mouth.SendMessage ("OnTriggerEnter2D", brush);
				mouth.SendMessage ("OnTriggerExit2D", brush);
			}
			foreach (GameObject obj in Engine.scene) {
				if (obj.GetComponent<ToothpasteGelScript> () != null) {
					obj.transform.position += new Vector3 (0, -0.5f, 0);
				}
			}
		}
	}

	public static void BuildGameScene ()
	{
		GameObject mainMenu = Canvas ("MainMenu");
		GameObject instructions = Canvas ("Instructions");
		GameObject credits = Canvas ("Credits");
		pauseCanvas = Canvas ("PauseMenu");
		GameObject win = Canvas ("WinScreen");
		MainMenu menu = mainMenu.AddComponent<MainMenu> ();
		menu.credits = credits.GetComponent<Canvas> ();
		menu.instructions = instructions.GetComponent<Canvas> ();
		instructions.AddComponent<instructionmenu> ();
		credits.AddComponent<credits_canvas> ().mainmenu = mainMenu.GetComponent<Canvas> ();
		pauseCanvas.AddComponent<PMenu> ().mainmenu = mainMenu.GetComponent<Canvas> ();
		win.AddComponent<winScreen> ().mainmenu = mainMenu.GetComponent<Canvas> ();
		Transform parent = win.transform;
		foreach (string name in new string[] { "Win screen", "Win Screen Panel", "PlayerWins" }) {
			GameObject child = new GameObject (name);
			child.transform.parent = parent;
			parent = child.transform;
		}
		parent.gameObject.AddComponent<Text> ();

		GameObject sound = new GameObject ("SoundObject");
		sound.AddComponent<AudioSource> ();
		SoundManager sounds = sound.AddComponent<SoundManager> ();
		sounds.toothpasteSquirtSound = new AudioClip { name = "squirt" };
		sounds.acheivedToothpasteOnBrushSound = new AudioClip { name = "brush" };
		sounds.yayWinSound = new AudioClip { name = "win" };

		GameObject gel = Prefab ("Gel");
		gel.AddComponent<ToothpasteGelScript> ();
		GameObject foam = Prefab ("Foam");
		for (int id = 0; id < 2; id++) {
			Limbs (id);
			new GameObject ("Head" + (id + 1)).AddComponent<Animator> ();
			GameObject player = new GameObject ("Player" + (id + 1));
			player.AddComponent<PlayerController> ().playerId = id;
			HumanLimbController limbs = player.AddComponent<HumanLimbController> ();
			limbs.playerId = id;
			limbs.toothpastegel = gel;
			limbs.toothpasteline = new GameObject ("ToothpasteLine" + (id + 1));
			limbs.toothpasteline.transform.position = new Vector3 (id * 6 - 3, 0, 0);
			GameObject mouth = new GameObject ("Mouth" + (id + 1));
			mouth.transform.position = new Vector3 (id * 6 - 3, 2, 0);
			MouthFoam mouthFoam = mouth.AddComponent<MouthFoam> ();
			mouthFoam.mouth = mouth;
			mouthFoam.foamprefab = foam;
			mouthFoam.winScreenCanvas = win.GetComponent<Canvas> ();
			mouthFoam.playerID = id + 1;
			new GameObject ("Brush" + (id + 1)) { tag = "mouthfoam" }.AddComponent<Collider2D> ();
		}
		instructions.SetActive (false);
		credits.SetActive (false);
		pauseCanvas.SetActive (false);
		win.SetActive (false);
	}

	public static void BuildRig ()
	{
		for (int id = 0; id < 2; id++) {
			Limbs (id);
			GameObject player = new GameObject ("Player" + (id + 1));
			player.AddComponent<PlayerController> ().playerId = id;
			player.AddComponent<ML_LimbTest> ().playerId = id;
		}
		TestScript markers = new GameObject ("TestScript").AddComponent<TestScript> ();
		markers.testNumberOne = new GameObject ("Marker1").transform;
		markers.testNumberTwo = new GameObject ("Marker2").transform;
		markers.testNumberThree = new GameObject ("Marker3").transform;
		foreach (Transform marker in new Transform[] { markers.testNumberOne, markers.testNumberTwo, markers.testNumberThree }) {
			marker.localScale = new Vector3 (0.25f, 0.25f, 1);
		}
		GameObject odometer = new GameObject ("Odometer");
		odometer.AddComponent<Animator> ();
		odometer.AddComponent<Odometer> ();
	}

	static GameObject Canvas (string name)
	{
		GameObject canvas = new GameObject (name);
		canvas.AddComponent<Canvas> ();
		return canvas;
	}

	/// <summary>
	/// An asset to copy, kept out of the scene.
	/// </summary>
	static GameObject Prefab (string name)
	{
		GameObject prefab = new GameObject (name);
		Engine.scene.Remove (prefab);
		return prefab;
	}

	/// <summary>
	/// The four arm pivots that the limb scripts find by name: unsuffixed for player 0, "2" for 1.
	/// </summary>
	static void Limbs (int id)
	{
		foreach (string pivot in new string[] { "LeftUpperArmPivot", "RightUpperArmPivot", "LeftForearmPivot", "RightForearmPivot" }) {
			new GameObject (pivot + (id == 0 ? "" : "2")).AddComponent<Animator> ();
		}
	}
}
