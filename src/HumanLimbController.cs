/*
 * Drives one character's arm and head Animators from a per-player array of 0/1 inputs, and squirts
 * toothpaste while input 5 is held. Awake picks the scene objects by name according to playerId.
 * Start picks the input array from Constants and sizes a parallel per-index state array. Update
 * first advances each index's state from its input, then turns each state into an Animator bool.
 * This class never writes playerInput; it only reads it each frame.
 */
using UnityEngine;

public class HumanLimbController : MonoBehaviour
{
	/// <summary>
	/// Must be 0 or 1: Awake and Start only handle these values, and any other value leaves the
	/// animators unset and playerInput as assigned in the inspector.
	/// </summary>
	public int playerId;
	public int[] playerInput;

	/// <summary>
	/// Its position is the spawn point for each toothpaste gel clone.
	/// </summary>
	public GameObject toothpasteline;
	/// <summary>
	/// Prefab cloned once per frame while input 5 is at least 1.
	/// </summary>
	public GameObject toothpastegel;

	private Animator leftUpperArmPivotAnimator;
	private Animator rightUpperArmPivotAnimator;
	private Animator leftForeArmPivotAnimator;
	private Animator rightForeArmPivotAnimator;
	private Animator headPivotAnimator;

	private SoundManager sfxSounds;

	/// <summary>
	/// Parallel to playerInput, holding one InputStatusOptions value per index, so both arrays must
	/// have the same length.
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
		// Each GameObject.Find must succeed: a missing or inactive object returns null and
		// GetComponent then throws. Player 1's objects carry a 2 suffix, except the head, which is
		// named Head1 or Head2.
		if (playerId == 0) {
			leftUpperArmPivotAnimator = GameObject.Find ("LeftUpperArmPivot").GetComponent<Animator> ();
			rightUpperArmPivotAnimator = GameObject.Find ("RightUpperArmPivot").GetComponent<Animator> ();
			leftForeArmPivotAnimator = GameObject.Find ("LeftForearmPivot").GetComponent<Animator> ();
			rightForeArmPivotAnimator = GameObject.Find ("RightForearmPivot").GetComponent<Animator> ();
            headPivotAnimator = GameObject.Find("Head1").GetComponent<Animator>();
		}

		if (playerId == 1) {
			leftUpperArmPivotAnimator = GameObject.Find ("LeftUpperArmPivot2").GetComponent<Animator> ();
			rightUpperArmPivotAnimator = GameObject.Find ("RightUpperArmPivot2").GetComponent<Animator> ();
			leftForeArmPivotAnimator = GameObject.Find ("LeftForearmPivot2").GetComponent<Animator> ();
			rightForeArmPivotAnimator = GameObject.Find ("RightForearmPivot2").GetComponent<Animator> ();
            headPivotAnimator = GameObject.Find("Head2").GetComponent<Animator>();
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

		// Every index starts Off, so nothing animates until its input first reads 1.
		inputStatus = new int[playerInput.Length];
		for (int i = 0; i < inputStatus.Length; i++) {
			inputStatus [i] = (int)InputStatusOptions.InputStatusOptionOff;
		}

		// Needs an active SoundObject carrying a SoundManager in the scene.
		sfxSounds = GameObject.Find ("SoundObject").GetComponent<SoundManager> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Advances each index's state. Once pressed, an index stays TurningOn while its input is 1
		// and TurningOff while it is 0; values other than 0 and 1 leave the state unchanged.
		// Example: press index 0 and Off becomes TurningOn; release it and TurningOn becomes
		// TurningOff; press again and TurningOff becomes TurningOn.
		for (int i = 0; i < playerInput.Length; i++) {
			// if any ON inputs are TRUE
			if (playerInput [i] == 1 && inputStatus [i] == (int)InputStatusOptions.InputStatusOptionOff) {
				inputStatus [i] = (int)InputStatusOptions.InputStatusOptionTurningOn;

			// if related input is FALSE
			} else if (playerInput [i] == 0 && inputStatus [i] == (int)InputStatusOptions.InputStatusOptionOn) {
				inputStatus [i] = (int)InputStatusOptions.InputStatusOptionTurningOff;
			} else if (playerInput [i] == 0 && inputStatus [i] == (int)InputStatusOptions.InputStatusOptionTurningOn) {
				inputStatus [i] = (int)InputStatusOptions.InputStatusOptionTurningOff;
			} else if (playerInput [i] == 1 && inputStatus [i] == (int)InputStatusOptions.InputStatusOptionTurningOff) {
				inputStatus [i] = (int)InputStatusOptions.InputStatusOptionTurningOn;
			}
		}

		// Re-applies the Animator bool on every frame for each index that has left Off, so holding
		// keeps the bool true and releasing keeps it false.
		for (int i = 0; i < inputStatus.Length; i++) {
			if (inputStatus [i] == (int)InputStatusOptions.InputStatusOptionTurningOn) {
				PerformAnnimationForwardForArrayPosition (i);
			} else if (inputStatus [i] == (int)InputStatusOptions.InputStatusOptionTurningOff) {
				PerformAnnimationBackwardForArrayPosition (i);
			}
		}
		// Reads index 5 directly rather than through the state array, so a gel clone and a squirt
		// request happen on every frame it is held. SoundManager limits the sound to one play per
		// 0.2 seconds, but the clones are not limited. Requires playerInput to have at least six
		// entries.
		if(playerInput[5] >= 1) {
						Instantiate (toothpastegel, toothpasteline.transform.position, Quaternion.identity);

						sfxSounds.SFXSqirtToothpaste ();
				}
	}

	/// <summary>
	/// Maps an input index to an Animator bool set true: 0–3 bend the upper arms, 4 and 6 the head,
	/// and 8–11 the forearms. Indices without a case, such as 5, 7 and 12 upwards, do nothing.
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
		case 4:
			headPivotAnimator.SetBool("BendHeadLeftTrigger",true);
			break;
		case 6:
			headPivotAnimator.SetBool("BendHeadRightTrigger",true);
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
	/// Mirrors the forward switch with the same index-to-parameter mapping but sets each bool
	/// false, so the two switches must be kept in step when indices are added.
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
		case 4:
            headPivotAnimator.SetBool ("BendHeadLeftTrigger", false);
			break;
		case 6:
           headPivotAnimator.SetBool ("BendHeadRightTrigger", false);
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
