/*
 * Drives the whole game through Game.Begin and Game.Run, as typed lines would, and checks the
 * results in the scene, the Rewired players, Constants and the captured console output. Each test
 * starts with Game.Begin, which clears the scene, players and quit flag before building the game
 * or the rig and running its first frame. Every line passed to Run is one frame unless it starts
 * with a count, and an empty line is a frame with nothing held.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Rewired;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's statics (the scene, the players, Constants) are shared.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each job of the game, and the rules it rests on, played as typed lines through the start.
/// </summary>
public class GameTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so this writer holds only the current test's
	/// output once the constructor has redirected Console to it.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	public GameTests ()
	{
		Console.SetOut (output);
	}

	static void Run (params string[] lines)
	{
		foreach (string line in lines) {
			Game.Run (line);
		}
	}

	/// <summary>
	/// Unlike GameObject.Find, this also finds hidden objects, so Shown can report on canvases that
	/// are switched off.
	/// </summary>
	static GameObject Find (string name)
	{
		return Engine.scene.Find (obj => obj.name == name);
	}

	static bool Shown (string name)
	{
		return Find (name).activeSelf;
	}

	static string Sounds ()
	{
		return string.Join (" ", Find ("SoundObject").GetComponent<AudioSource> ().played.Select (clip => clip.name));
	}

	/// <summary>
	/// Counts occurrences of the literal text; escaping keeps the brackets in names such as
	/// "Gel(Clone)" from being read as regex groups.
	/// </summary>
	int Lines (string text)
	{
		return Regex.Matches (output.ToString (), Regex.Escape (text)).Count;
	}

	[Fact]
	public void MainMenuStartsCreditsAndQuits ()
	{
		Game.Begin (false);
		Run ("click MainMenu StartButton");
		Assert.False (Shown ("MainMenu"));
		Assert.True (Shown ("Instructions"));
		Game.Begin (false);
		Run ("click MainMenu CreditsButton");
		Assert.True (Shown ("Credits"));
		Run ("click MainMenu QuitButton");
		// Quit from the credits screen leaves quit false, so a fresh Begin is needed before the
		// main menu's Quit can be checked.
		Assert.False (Engine.quit);
		Game.Begin (false);
		Run ("click MainMenu QuitButton");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void InstructionsCloseOnSubmitFromTheFiftiethFrame ()
	{
		Game.Begin (false);
		// Instructions first get frames on the click frame, so after 46 idle frames Submit lands
		// on their 48th frame; the empty line then releases Submit and the next Submit lands on
		// the 50th.
		Run ("click MainMenu StartButton", "46", "Submit");
		Assert.True (Shown ("Instructions"));
		Run ("", "Submit");
		Assert.False (Shown ("Instructions"));
	}

	[Fact]
	public void CreditsGoBackToTheMainMenu ()
	{
		Game.Begin (false);
		Run ("click MainMenu CreditsButton", "click Credits vanishintothinair");
		Assert.False (Shown ("Credits"));
		Assert.True (Shown ("MainMenu"));
	}

	[Fact]
	public void PauseMenuResumesGoesToTheMainMenuAndQuits ()
	{
		Game.Begin (false);
		GameObject mainMenu = Find ("MainMenu");
		Run ("pause", "click PauseMenu ResumeButton");
		Assert.False (Shown ("PauseMenu"));
		Run ("click MainMenu StartButton", "pause", "click PauseMenu MainMenuButton");
		Assert.False (Shown ("PauseMenu"));
		Assert.True (mainMenu.activeSelf);
		// Same object shows MainMenuButton hid the pause menu without reloading the scene.
		Assert.Same (mainMenu, Find ("MainMenu"));
		Run ("pause", "click PauseMenu QuitButton");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void ControllersBecomeEachPlayersFlagsAndTheirConnectionsAreLogged ()
	{
		// One input line, then end of input, so Main runs a single frame and then disconnects both
		// joysticks.
		Console.SetIn (new StringReader ("ButtonAction1 BumperAction2 TriggerAction1 Stick2ActionY=1 2:ButtonAction8\n"));
		Game.Main (new string[0]);
		// The held actions map to flags 0, 9, 10 and 19 for player 1; 2:ButtonAction8 sets flag 7
		// of player 2 only.
		Assert.Equal ("10000000011000000001", string.Join ("", Constants.PlayerInputArray));
		Assert.Equal ("00000001000000000000", string.Join ("", Constants.Player2InputArray));
		Assert.Contains ("A controller was connected! Name = Joystick 2 Id = 1 Type = Joystick", output.ToString ());
		Assert.Contains ("A controller is being disconnected! Name = Joystick 1 Id = 0 Type = Joystick", output.ToString ());
		Assert.Contains ("A controller was disconnected! Name = Joystick 1 Id = 0 Type = Joystick", output.ToString ());
	}

	[Fact]
	public void HeldSticksPulseAndReleasedButtonsClear ()
	{
		Game.Begin (false);
		Run ("Stick1ActionX=-1 ButtonAction2");
		Assert.Equal (new[] { 1, 1, 0 }, new[] { Constants.PlayerInputArray [12], Constants.PlayerInputArray [1], Constants.PlayerInputArray [13] });
		// Keeping the stick at -1 for a second frame drops flag 12 back to 0, and the released
		// ButtonAction2 clears flag 1.
		Run ("Stick1ActionX=-1");
		Assert.Equal (new[] { 0, 0 }, new[] { Constants.PlayerInputArray [12], Constants.PlayerInputArray [1] });
		Run ("Stick1ActionX=1");
		Assert.Equal (new[] { 0, 1 }, new[] { Constants.PlayerInputArray [12], Constants.PlayerInputArray [13] });
	}

	[Fact]
	public void EachPlayerGetsOneRandomLayoutOfEachPair ()
	{
		Game.Begin (false);
		for (int id = 0; id < 2; id++) {
			MapHelper maps = ReInput.players.GetPlayer (id).controllers.maps;
			foreach (string layout in new string[] { "FaceLayout", "StickLayout", "TriggerLayout" }) {
				Assert.NotEqual (maps.GetMap (ControllerType.Joystick, id, "Default", layout + "1").enabled, maps.GetMap (ControllerType.Joystick, id, "Default", layout + "2").enabled);
			}
		}
		// Expects one printed layout line per player, each naming one choice from every pair.
		Assert.Equal (2, Regex.Matches (output.ToString (), "face[12]\\s+stick[12]\\s+trigger[12]").Count);
	}

	[Fact]
	public void HeldInputsBendTheLimbsAndReleasedOnesStraightenThem ()
	{
		Game.Begin (false);
		Run ("ButtonAction1 2:ButtonAction7 2:BumperAction1");
		Assert.True (Find ("LeftUpperArmPivot").GetComponent<Animator> ().GetBool ("BendLeftUpperArmDownwards"));
		Assert.True (Find ("Head2").GetComponent<Animator> ().GetBool ("BendHeadRightTrigger"));
		Assert.True (Find ("LeftForearmPivot2").GetComponent<Animator> ().GetBool ("BendLeftForeArmDownwards"));
		Run ("2:ButtonAction7");
		Assert.False (Find ("LeftUpperArmPivot").GetComponent<Animator> ().GetBool ("BendLeftUpperArmDownwards"));
		Assert.True (Find ("Head2").GetComponent<Animator> ().GetBool ("BendHeadRightTrigger"));
	}

	[Fact]
	public void InputsWithNoLimbBendNothing ()
	{
		Game.Begin (false);
		Run ("ButtonAction6 ButtonAction8 Stick1ActionX=1 Stick2ActionY=-1 2:ButtonAction6");
		// Animator.SetBool prints " = True" only when a bool changes, so zero matches means no
		// limb was bent.
		Assert.Equal (0, Lines (" = True"));
	}

	[Fact]
	public void HeldToothpasteSquirtsGelThatIsDestroyedBelowMinusTen ()
	{
		Game.Begin (false);
		Run ("ButtonAction6");
		// x -3 is ToothpasteLine1's position, id 0 * 6 - 3.
		Assert.Equal (1, Lines ("Gel(Clone) appears at (-3, 0, 0)"));
		GameObject gel = Find ("Gel(Clone)");
		// Run lowers the clone by 0.5 after each frame from y 0: after these 21 frames it sits at
		// -10.5, so only the next frame finds it below -10.
		Run ("20");
		Assert.Contains (gel, Engine.scene);
		Run ("");
		Assert.DoesNotContain (gel, Engine.scene);
	}

	[Fact]
	public void SquirtSoundPlaysAtMostOnceInAFifthOfASecond ()
	{
		Game.Begin (false);
		Run ("5 ButtonAction6");
		Assert.Equal ("squirt", Sounds ());
		// The limit is measured by Time.realtimeSinceStartup, a real clock, so the test sleeps
		// instead of running frames.
		Thread.Sleep (250);
		Run ("ButtonAction6");
		Assert.Equal ("squirt squirt", Sounds ());
	}

	[Fact]
	public void ThirtyTwoBrushStrokesWin ()
	{
		Game.Begin (false);
		// Each brush line sends one enter and one exit from Brush2 to Mouth2; 31 strokes do not
		// win, the 32nd does.
		Run ("31 brush 2");
		Assert.False (Shown ("WinScreen"));
		Run ("brush 2");
		Assert.True (Shown ("WinScreen"));
		Assert.Equal ("Player 2 wins!", Find ("PlayerWins").GetComponent<Text> ().text);
		Assert.Equal ("brush win", Sounds ());
		Assert.Same (Find ("Mouth2").transform, Find ("Foam(Clone)").transform.parent);
	}

	[Fact]
	public void OnlyMouthfoamCountsTheCountRestartsAndSoundsAreLimited ()
	{
		Game.Begin (false);
		Find ("Brush1").tag = "Untagged";
		// Brush1 without the mouthfoam tag makes 32 strokes count for nothing.
		Run ("32 brush 1");
		Assert.False (Shown ("WinScreen"));
		Find ("Brush1").tag = "mouthfoam";
		Run ("32 brush 1", "click WinScreen StartButton", "31 brush 1");
		Assert.False (Shown ("WinScreen"));
		// Real time passes here so the sound limit, read from the clock, no longer holds back the
		// brush sound.
		Thread.Sleep (1000);
		Run ("brush 1");
		Assert.True (Shown ("WinScreen"));
		Assert.Equal ("brush win brush", Sounds ());
	}

	[Fact]
	public void WinScreenGoesToTheMainMenuAndReloadsOrHides ()
	{
		Game.Begin (false);
		GameObject win = Find ("WinScreen");
		// WinScreen is still the same object after Submit on this frame; only the Submit after the
		// empty line reloads scene 1.
		Run ("32 brush 1", "47", "Submit");
		Assert.Same (win, Find ("WinScreen"));
		Run ("", "Submit");
		Assert.NotSame (win, Find ("WinScreen"));
		Assert.True (Shown ("MainMenu"));
		win = Find ("WinScreen");
		Run ("32 brush 1", "click WinScreen MainMenuButton");
		Assert.NotSame (win, Find ("WinScreen"));
		// Two loads so far: the Submit reload and MainMenuButton; StartButton below hides the
		// screen without a third.
		Assert.Equal (2, Lines ("Scene 1 loads"));
		Run ("32 brush 1", "click WinScreen StartButton");
		Assert.False (Shown ("WinScreen"));
		Assert.Equal (2, Lines ("Scene 1 loads"));
		// Engine.Load does not reset ReInput, so subscribers from before the reloads stay in
		// place; the test expects two matching lines.
		ReInput.Connect (2, "Joystick 3");
		Assert.Equal (2, Lines ("Name = Joystick 3"));
	}

	[Fact]
	public void RigLogsAFirstPressAndBendsTheLimbs ()
	{
		Game.Begin (true);
		// Press, release, press again, yet only one "playerID: 1" line is expected.
		Run ("2:ButtonAction1", "", "2:ButtonAction1");
		Assert.Equal (1, Lines ("playerID: 1"));
		Assert.True (Find ("LeftUpperArmPivot2").GetComponent<Animator> ().GetBool ("BendLeftUpperArmDownwards"));
	}

	[Fact]
	public void OnlyTheFirstPressedMarkerPopsOnTheThreeHundredthFrame ()
	{
		Game.Begin (true);
		// Counting Begin's frame, the second line is the 300th frame.
		Run ("298 ButtonAction3", "ButtonAction1 ButtonAction2");
		Assert.Equal ("0.49 0.25 0.25", string.Join (" ", new[] { "Marker1", "Marker2", "Marker3" }.Select (name => Find (name).transform.localScale.x.ToString ("0.##"))));
		// Ten more frames take 0.1 off Marker1's scale, from 0.49 to 0.39.
		Run ("10");
		Assert.Equal (0.39f, Find ("Marker1").transform.localScale.x, 3);
	}

	[Fact]
	public void OdometerIsHeldStillUntilButtonAction1 ()
	{
		Game.Begin (true);
		Animator odometer = Find ("Odometer").GetComponent<Animator> ();
		Assert.False (odometer.playing);
		// Two frames holding ButtonAction1 are expected to start the odometer once, at 0.75.
		Run ("ButtonAction1", "ButtonAction1");
		Assert.Equal ("Odometer 0.75", odometer.state + " " + odometer.normalizedTime);
		Assert.Equal (1, Lines ("Odometer plays Odometer from 0.75"));
	}
}
