/*
 * Win canvas: PlayerWins writes the winner into a child Text found by path. After 50 frames, a
 * Submit press by Rewired player 0 shows the main menu, hides this canvas and loads the scene at
 * build index 1.
 */
using UnityEngine;

using Rewired;

using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class winScreen : MonoBehaviour {
		public Canvas mainmenu;
		public int timer;
		public Player player; // The Rewired Player
		public void PlayerWins (int playerID)
		{
				// The path must match the canvas hierarchy exactly, or Find returns null and the
				// next line throws.
				Transform childTransform = transform.Find ("Win screen/Win Screen Panel/PlayerWins");
				Text textField = childTransform.gameObject.GetComponent<Text> ();
				textField.text = "Player " + playerID + " wins!";
		}
		public void MainMenuButton(){
				mainmenu.gameObject.SetActive(true);
				gameObject.SetActive(false);
				SceneManager.LoadScene (1);
		}
		public void StartButton(){
				Debug.Log("the start button is going");
				gameObject.SetActive(false);
		}
		
		// Use this for initialization
		void Start () {
				player = ReInput.players.GetPlayer(0);
				timer = 0;
		}
		
		// Update is called once per frame
		void Update () {
				// Counts rendered frames since Start; Submit presses before frame 50 are ignored.
				timer++;
				if (player.GetButtonDown ("Submit") && timer >= 50) {
						Debug.Log ("the win submit button is happening");
						mainmenu.gameObject.SetActive (true);
						gameObject.SetActive (false);
						SceneManager.LoadScene (1);
				}
		}
}
