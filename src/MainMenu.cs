/*
 * Button handlers for the main menu canvas: Start swaps to the instructions canvas, Credits swaps
 * to the credits canvas, and Quit exits the application, which is ignored in the editor.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public Canvas credits;
	public Canvas instructions;

	public void StartButton(){
		Debug.Log("the start button is going");
		gameObject.SetActive(false);
		instructions.gameObject.SetActive (true);
    }
	public void QuitButton(){
		Debug.Log("the quit button is going");
		Application.Quit();
	}
	public void CreditsButton(){
		Debug.Log("the credits button has been pushed");
		credits.gameObject.SetActive (true);
		gameObject.SetActive(false);
	}

	// Use this for initialization
	void Start () {

	}
	// Update is called once per frame
	void Update () {

	}
}
