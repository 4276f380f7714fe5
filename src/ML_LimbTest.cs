/*
 * Drives one character's four arm Animators from a per-player array of 0/1 inputs, the same way
 * HumanLimbController does but without head or toothpaste handling. Awake finds the pivots by name
 * for playerId 0 or 1. Start chooses the Constants input array and sizes a parallel state array.
 * Update advances each index's state and then sets the matching Animator bools.
 */
using UnityEngine;

public class ML_LimbTest : MonoBehaviour
{
	/// <summary>
	/// Only 0 and 1 are handled; any other value leaves the animators null and playerInput as set
	/// in the inspector.
	/// </summary>
	public int playerId;
	public int[] playerInput;

	private Animator leftUpperArmPivotAnimator;
	private Animator rightUpperArmPivotAnimator;
	private Animator leftForeArmPivotAnimator;
	private Animator rightForeArmPivotAnimator;

	/// <summary>
	/// Holds one InputStatusOptions value per playerInput index, so the two lengths must match.
	/// </summary>
	private int[] inputStatus;

	private enum InputStatusOptions
	{
		InputStatusOptionOff = 0,
		InputStatusOptionTurningOn = 1,
		InputStatusOptionOn = 2,
		InputStatusOptionTurningOff = 3,
	}

	void Awake ()
	{
		// Each named object must be present and active, or GetComponent on the null Find result
		// throws.
		if (playerId == 0) {
			leftUpperArmPivotAnimator = GameObject.Find ("LeftUpperArmPivot").GetComponent<Animator> ();
			rightUpperArmPivotAnimator = GameObject.Find ("RightUpperArmPivot").GetComponent<Animator> ();
			leftForeArmPivotAnimator = GameObject.Find ("LeftForearmPivot").GetComponent<Animator> ();
			rightForeArmPivotAnimator = GameObject.Find ("RightForearmPivot").GetComponent<Animator> ();
		}

		if (playerId == 1) {
			leftUpperArmPivotAnimator = GameObject.Find ("LeftUpperArmPivot2").GetComponent<Animator> ();
			rightUpperArmPivotAnimator = GameObject.Find ("RightUpperArmPivot2").GetComponent<Animator> ();
			leftForeArmPivotAnimator = GameObject.Find ("LeftForearmPivot2").GetComponent<Animator> ();
			rightForeArmPivotAnimator = GameObject.Find ("RightForearmPivot2").GetComponent<Animator> ();
		}
	}

	// Use this for initialization
	void Start ()
	{
		if (playerId == 0) {
			playerInput = Constants.PlayerInputArray;
		} else if (playerId == 1) {
			playerInput = Constants.Player2InputArray;
		}

		// All indices begin Off.
		inputStatus = new int[playerInput.Length];
		for (int i = 0; i < inputStatus.Length; i++) {
			inputStatus [i] = (int)InputStatusOptions.InputStatusOptionOff;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Off becomes TurningOn on input 1; On or TurningOn becomes TurningOff on input 0;
		// TurningOff becomes TurningOn on input 1. Nothing here sets On or Off again, so the log
		// line fires only on an index's first press.
		for (int i = 0; i < playerInput.Length; i++) {
			// if any ON inputs are TRUE
			if (playerInput [i] == 1 && inputStatus [i] == (int)InputStatusOptions.InputStatusOptionOff) {
				inputStatus [i] = (int)InputStatusOptions.InputStatusOptionTurningOn;
				Debug.Log ("playerID: " + playerId);

				// if related input is FALSE
			} else if (playerInput [i] == 0 && inputStatus [i] == (int)InputStatusOptions.InputStatusOptionOn) {
				inputStatus [i] = (int)InputStatusOptions.InputStatusOptionTurningOff;
			} else if (playerInput [i] == 0 && inputStatus [i] == (int)InputStatusOptions.InputStatusOptionTurningOn) {
				inputStatus [i] = (int)InputStatusOptions.InputStatusOptionTurningOff;
			} else if (playerInput [i] == 1 && inputStatus [i] == (int)InputStatusOptions.InputStatusOptionTurningOff) {
				inputStatus [i] = (int)InputStatusOptions.InputStatusOptionTurningOn;
			}
		}

		// Every index that has left Off has its bool re-sent on each frame: true while TurningOn
		// and false while TurningOff.
		for (int i = 0; i < inputStatus.Length; i++) {
			if (inputStatus [i] == (int)InputStatusOptions.InputStatusOptionTurningOn) {
				PerformAnnimationForwardForArrayPosition (i);
			} else if (inputStatus [i] == (int)InputStatusOptions.InputStatusOptionTurningOff) {
				PerformAnnimationBackwardForArrayPosition (i);
			}
		}
	}

	/// <summary>
	/// Indices 0–3 bend the upper arms and 8–11 the forearms; every other index, including 4–7, is
	/// ignored.
	/// </summary>
	void PerformAnnimationForwardForArrayPosition (int arrayPosition)
	{
		switch (arrayPosition) {
		case 0:
			leftUpperArmPivotAnimator.SetBool ("BendLeftUpperArmDownwards", true);
			break;
		case 1:
			leftUpperArmPivotAnimator.SetBool ("BendLeftUpperArmUpwards", true);
			break;
		case 2:
			rightUpperArmPivotAnimator.SetBool ("BendRightUpperArmDownwards", true);
			break;
		case 3:
			rightUpperArmPivotAnimator.SetBool ("BendRightUpperArmUpwards", true);
			break;
		case 8:
			leftForeArmPivotAnimator.SetBool ("BendLeftForeArmDownwards", true);
			break;
		case 9:
			leftForeArmPivotAnimator.SetBool ("BendLeftForeArmUpwards", true);
			break;
		case 10:
			rightForeArmPivotAnimator.SetBool ("BendRightForeArmDownwards", true);
			break;
		case 11:
			rightForeArmPivotAnimator.SetBool ("BendRightForeArmUpwards", true);
			break;
		}
	}

	/// <summary>
	/// Uses the same index-to-parameter mapping as the forward switch but clears the bool instead
	/// of setting it.
	/// </summary>
	void PerformAnnimationBackwardForArrayPosition (int arrayPosition)
	{
		switch (arrayPosition) {
		case 0:
			leftUpperArmPivotAnimator.SetBool ("BendLeftUpperArmDownwards", false);
			break;
		case 1:
			leftUpperArmPivotAnimator.SetBool ("BendLeftUpperArmUpwards", false);
			break;
		case 2:
			rightUpperArmPivotAnimator.SetBool ("BendRightUpperArmDownwards", false);
			break;
		case 3:
			rightUpperArmPivotAnimator.SetBool ("BendRightUpperArmUpwards", false);
			break;
		case 8:
			leftForeArmPivotAnimator.SetBool ("BendLeftForeArmDownwards", false);
			break;
		case 9:
			leftForeArmPivotAnimator.SetBool ("BendLeftForeArmUpwards", false);
			break;
		case 10:
			rightForeArmPivotAnimator.SetBool ("BendRightForeArmDownwards", false);
			break;
		case 11:
			rightForeArmPivotAnimator.SetBool ("BendRightForeArmUpwards", false);
			break;
		}
	}
}
