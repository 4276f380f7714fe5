/*
 * Debug display: every 100 frames (the first after 300), it enlarges one of three transforms to
 * 0.5 for the first of input indices 0–2 that is 1. On each frame it shrinks all three by 0.01,
 * down to 0.25.
 */
using UnityEngine;

public class TestScript : MonoBehaviour {
	
	public Transform testNumberOne;
	public Transform testNumberTwo;
	public Transform testNumberThree;

	int updateCount = 300;

	void Update () {
	if ( --updateCount <= 0 ) {
	        updateCount = 100;
			int[] inputArray = Constants.PlayerInputArray;
			if ( inputArray[0] == 1 ) {
				testNumberOne.transform.localScale = new Vector3(0.5f, 0.5f, 1);
			} else if ( inputArray[1] == 1 ) {
				testNumberTwo.transform.localScale = new Vector3(0.5f, 0.5f, 1);
			} else if ( inputArray[2] == 1 ) {
				testNumberThree.transform.localScale = new Vector3(0.5f, 0.5f, 1);
			}
		}

		// Both x and y derive from x, so the scale stays square; starting from 0.5, it reaches the
		// 0.25 floor after 25 frames.
		testNumberOne.transform.localScale = new Vector3(Mathf.Max(0.25f, testNumberOne.transform.localScale.x - 0.01f), Mathf.Max(0.25f, testNumberOne.transform.localScale.x - 0.01f), 1);
		testNumberTwo.transform.localScale = new Vector3(Mathf.Max(0.25f, testNumberTwo.transform.localScale.x - 0.01f), Mathf.Max(0.25f, testNumberTwo.transform.localScale.x - 0.01f), 1);
		testNumberThree.transform.localScale = new Vector3(Mathf.Max(0.25f, testNumberThree.transform.localScale.x - 0.01f), Mathf.Max(0.25f, testNumberThree.transform.localScale.x - 0.01f), 1);
	}
}
