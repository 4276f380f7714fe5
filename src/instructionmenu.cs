using UnityEngine;

using Rewired;

public class instructionmenu : MonoBehaviour {
	public int timer;
	
	public Player player; // The Rewired Player

	void Start () {
		player = ReInput.players.GetPlayer(0);
		timer = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Counts frames since Start. Start runs once, so the 50-frame Submit guard applies only to
		// the first showing.
		timer++;
		if (player.GetButtonDown ("Submit") && timer >= 50) {
						Debug.Log ("the submit button is happening");
						gameObject.SetActive (false);
				}
	}
}
