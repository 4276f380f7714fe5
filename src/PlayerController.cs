/*
 * Turns one Rewired player's buttons and sticks into a 0/1 playerInput array whose index layout
 * matches the switch cases in HumanLimbController and ML_LimbTest. Awake subscribes to controller
 * events, resolves the Rewired player and its joystick maps, then randomly enables one of two
 * face, stick and trigger layouts. Start chooses the Constants array for playerId, and FixedUpdate
 * rewrites that array on every physics step. Indices 0–11 mirror buttons, bumpers and triggers
 * while they are held; indices 12–19 are one-step pulses from the two sticks.
 */
using UnityEngine;
using System;

using Rewired;

public class PlayerController : MonoBehaviour
{
	/// <summary>
	/// Used both as the Rewired player id and as the joystick id passed to GetMap, so player 1
	/// reads maps on joystick 1. Start only picks an array for 0 or 1.
	/// </summary>
	public int playerId;
	
	public Player player; // The Rewired Player
	public int[] playerInput; // input states
	
	/// <summary>
	/// These flags alternate between steps: after a stick fires, its flag is false for one
	/// FixedUpdate, and that step clears the stick's pair of entries.
	/// </summary>
	private bool stick1XAvailable = true;
	private bool stick1YAvailable = true;
	private bool stick2XAvailable = true;
	private bool stick2YAvailable = true;

    // rewired controller layouts
    private ControllerMap faceLayout1;
	private ControllerMap faceLayout2;
	private ControllerMap stickLayout1;
	private ControllerMap stickLayout2;
	private ControllerMap triggerLayout1;
	private ControllerMap triggerLayout2;
	private ControllerMap menuLayout;
	private ControllerMap pauseLayout;

	#region Awake
	void Awake ()
	{
		// Listen for controller connection events
		ReInput.ControllerConnectedEvent += OnControllerConnected;
		ReInput.ControllerDisconnectedEvent += OnControllerDisconnected;
		ReInput.ControllerPreDisconnectEvent += OnControllerPreDisconnect;

		// Get the REWIRED Player for this controller
		player = ReInput.players.GetPlayer(playerId);

        //  EXPOSED REWIRED CONTROLLER LAYOUTS
		faceLayout1 = player.controllers.maps.GetMap (ControllerType.Joystick, playerId, "Default", "FaceLayout1");
		faceLayout2 = player.controllers.maps.GetMap (ControllerType.Joystick, playerId, "Default", "FaceLayout2");
		stickLayout1 = player.controllers.maps.GetMap (ControllerType.Joystick, playerId, "Default", "StickLayout1");
		stickLayout2 = player.controllers.maps.GetMap (ControllerType.Joystick, playerId, "Default", "StickLayout2");
		triggerLayout1 = player.controllers.maps.GetMap (ControllerType.Joystick, playerId, "Default", "TriggerLayout1");
		triggerLayout2 = player.controllers.maps.GetMap (ControllerType.Joystick, playerId, "Default", "TriggerLayout2");

        //  MENU CONTROLLER LAYOUTS
		if (playerId == 0) {
			menuLayout = player.controllers.maps.GetMap (ControllerType.Joystick, playerId, "Default", "MenuLayout");
			pauseLayout = player.controllers.maps.GetMap (ControllerType.Joystick, playerId, "Default", "PauseLayout");
		}

		// Runs once per Awake, so each new instance draws its own layout combination.
		RandomizeInputs ();
	}
	#endregion

	#region OnDestroy
	void OnDestroy ()
	{
		// Stop listening, so an unloaded or reloaded scene leaves no handlers behind
		ReInput.ControllerConnectedEvent -= OnControllerConnected;
		ReInput.ControllerDisconnectedEvent -= OnControllerDisconnected;
		ReInput.ControllerPreDisconnectEvent -= OnControllerPreDisconnect;
	}
	#endregion

	#region Start
	void Start ()
	{
		if (playerId == 0) {
			playerInput = Constants.PlayerInputArray;
		} else if (playerId == 1) {
			playerInput = Constants.Player2InputArray;
		}
	}
	#endregion

	#region RandomizeInputs
	/// <summary>
	/// Draws three independent random booleans and enables layout 1 or 2 for each of face, stick
	/// and trigger, giving one of eight combinations. It only sets enabled to true and leaves the
	/// other map of each pair as it was.
	/// </summary>
	void RandomizeInputs ()
	{
		// Get the map instances
		ControllerMap FaceLayoutMap1 = player.controllers.maps.GetMap (ControllerType.Joystick, playerId, "Default", "FaceLayout1");
		ControllerMap FaceLayoutMap2 = player.controllers.maps.GetMap (ControllerType.Joystick, playerId, "Default", "FaceLayout2");
		ControllerMap StickLayoutMap1 = player.controllers.maps.GetMap (ControllerType.Joystick, playerId, "Default", "StickLayout1");
		ControllerMap StickLayoutMap2 = player.controllers.maps.GetMap (ControllerType.Joystick, playerId, "Default", "StickLayout2");
		ControllerMap TriggerLayoutMap1 = player.controllers.maps.GetMap (ControllerType.Joystick, playerId, "Default", "TriggerLayout1");
		ControllerMap TriggerLayoutMap2 = player.controllers.maps.GetMap (ControllerType.Joystick, playerId, "Default", "TriggerLayout2");

		// Enable one randomly-chosen Face Layout
		bool faceLayoutBool1 = BumbleUtilities.RandomBoolean ();
		bool triggerLayoutBool1 = BumbleUtilities.RandomBoolean ();
		bool stickLayoutBool1 = BumbleUtilities.RandomBoolean ();
		if (faceLayoutBool1 == true) {
				FaceLayoutMap1.enabled = true;
				print ("face1");
		} else {
				FaceLayoutMap2.enabled = true;
				print ("face2");
		}
        // Enable one randomly-chosen Stick Layout
		if (stickLayoutBool1 == true) {
				StickLayoutMap1.enabled = true;
				print ("stick1");
		} else {
				StickLayoutMap2.enabled = true;
				print ("stick2");
		}
        // Enable one randomly-chosen Trigger Layout
		if (triggerLayoutBool1 == true) {
				TriggerLayoutMap1.enabled = true;
				print ("trigger1");
		} else {
				TriggerLayoutMap2.enabled = true;
				print ("trigger2");
		}
	}
	#endregion
	
    #region Update
    /// <summary>
    /// Runs at the physics rate rather than once per rendered frame, so Update readers may see the
    /// same values for several frames. A single-step stick pulse can also be set and cleared
    /// between two rendered frames.
    /// </summary>
    void FixedUpdate ()
	{
		// Here we interpret the input defined within Rewired and interpret them into
		// user visible elements that we then hand over to the games logic for processing

		//	START GAME BASIC CHECK
		if (player.GetButton ("ButtonAction1")) {
			Debug.Log ("Button Action 1");
			// Buttons are level-triggered: each index is 1 on every step the button is held and 0
			// otherwise, and nothing is latched.
			playerInput [0] = 1;
		} else {
			playerInput [0] = 0;
		}

		if (player.GetButton ("ButtonAction2")) {
			Debug.Log ("Button Action 2");
			playerInput [1] = 1;
		} else {
			playerInput [1] = 0;
		}

		if (player.GetButton ("ButtonAction3")) {
			Debug.Log ("Button Action 3");
			playerInput [2] = 1;
		} else {
			playerInput [2] = 0;
		}

		if (player.GetButton ("ButtonAction4")) {
			Debug.Log ("Button Action 4");
			playerInput [3] = 1;
		} else {
			playerInput [3] = 0;
		}

		if (player.GetButton ("ButtonAction5")) {
			Debug.Log ("Button Action 5");
			playerInput [4] = 1;
		} else {
			playerInput [4] = 0;
		}

		if (player.GetButton ("ButtonAction6")) {
			Debug.Log ("Button Action 6");
			playerInput [5] = 1;
		} else {
			playerInput [5] = 0;
		}

		if (player.GetButton ("ButtonAction7")) {
			Debug.Log ("Button Action 7");
			playerInput [6] = 1;
		} else {
			playerInput [6] = 0;
		}

		if (player.GetButton ("ButtonAction8")) {
			Debug.Log ("Button Action 8");
			playerInput [7] = 1;
		} else {
			playerInput [7] = 0;
		}

		if (player.GetButton ("BumperAction1")) {
			Debug.Log ("Bumper Action 1");
			playerInput [8] = 1;
		} else {
			playerInput [8] = 0;
		}

		if (player.GetButton ("BumperAction2")) {
			Debug.Log ("Bumper Action 2");
			playerInput [9] = 1;
		} else {
			playerInput [9] = 0;
		}

		if (player.GetButton ("TriggerAction1")) {
			Debug.Log ("Trigger Action 1");
			playerInput [10] = 1;
		} else {
			playerInput [10] = 0;
		}

		if (player.GetButton ("TriggerAction2")) {
			Debug.Log ("Trigger Action 2");
			playerInput [11] = 1;
		} else {
			playerInput [11] = 0;
		}

		// setting inputs to specific positions manually and updating whether they can still be set on next frame
		if (stick1XAvailable == true) {
				// Negative X sets index 12 and logs Left; positive X sets 13 and logs Right.
				if (player.GetAxis ("Stick1ActionX") < -0.75) {
						Debug.Log ("Stick1ActionX Left");
						playerInput [12] = 1;
						playerInput [13] = 0;
						stick1XAvailable = false;
				} else if (player.GetAxis ("Stick1ActionX") > 0.75) {
						Debug.Log ("Stick1ActionX Right");
						playerInput [12] = 0;
						playerInput [13] = 1;
						stick1XAvailable = false;
				}
		} else {
				playerInput [12] = 0;
				playerInput [13] = 0;
				stick1XAvailable = true;
		}
		
		if (stick1YAvailable == true) {
				// Negative Y sets 14 and positive Y sets 15.
				if (player.GetAxis ("Stick1ActionY") < -0.75) {
						Debug.Log ("Stick1ActionY Down");
						playerInput [14] = 1;
						playerInput [15] = 0;
						stick1YAvailable = false;
				} else if (player.GetAxis ("Stick1ActionY") > 0.75) {
						Debug.Log ("Stick1ActionY Up");
						playerInput [14] = 0;
						playerInput [15] = 1;
						stick1YAvailable = false;
				}
		} else {
				playerInput [14] = 0;
				playerInput [15] = 0;
				stick1YAvailable = true;
		}
		
		// The second stick uses indices 16/17 for X and 18/19 for Y with the same pulse rule, so
		// playerInput needs at least 20 entries.
		if (stick2XAvailable == true) {
				if (player.GetAxis ("Stick2ActionX") < -0.75) {
						Debug.Log ("Stick2ActionX Left");
						playerInput [16] = 1;
						playerInput [17] = 0;
						stick2XAvailable = false;
				} else if (player.GetAxis ("Stick2ActionX") > 0.75) {
						playerInput [16] = 0;
						playerInput [17] = 1;
						stick2XAvailable = false;
				}
		} else {
				playerInput [16] = 0;
				playerInput [17] = 0;
				stick2XAvailable = true;
		}
		
		if (stick2YAvailable == true) {
				if (player.GetAxis ("Stick2ActionY") < -0.75) {
						playerInput [18] = 1;
						playerInput [19] = 0;
						stick2YAvailable = false;
				} else if (player.GetAxis ("Stick2ActionY") > 0.75) {
						playerInput [18] = 0;
						playerInput [19] = 1;
						stick2YAvailable = false;
				}
		} else {
				playerInput [18] = 0;
				playerInput [19] = 0;
				stick2YAvailable = true;
		}
	}
	#endregion

	#region Controller Events
	/// <summary>
	/// The three controller event handlers only log the controller's name, id and type; they
	/// neither re-run RandomizeInputs nor change any maps.
	/// </summary>
	void OnControllerConnected (ControllerStatusChangedEventArgs args)
	{
		Debug.Log ("A controller was connected! Name = " + args.name + " Id = " + args.controllerId + " Type = " + args.controllerType);
	}
	
	void OnControllerDisconnected (ControllerStatusChangedEventArgs args)
	{
		Debug.Log ("A controller was disconnected! Name = " + args.name + " Id = " + args.controllerId + " Type = " + args.controllerType);
	}
	
	void OnControllerPreDisconnect (ControllerStatusChangedEventArgs args)
	{
		Debug.Log ("A controller is being disconnected! Name = " + args.name + " Id = " + args.controllerId + " Type = " + args.controllerType);
	}
	#endregion
}
