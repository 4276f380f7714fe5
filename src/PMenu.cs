using UnityEngine;

public class PMenu : MonoBehaviour {
	public Canvas mainmenu;

	/// <summary>
	/// Only hides the pause canvas.
	/// </summary>
	public void ResumeButton(){
		gameObject.SetActive(false);
	}
	public void QuitButton(){
		Debug.Log("the quit button is going");
		Application.Quit();
	}
	/// <summary>
	/// Shows the main menu canvas without reloading the scene.
	/// </summary>
	public void MainMenuButton(){
		mainmenu.gameObject.SetActive (true);
		gameObject.SetActive(false);
	}

	// Use this for initialization
	void Start () {

	}
	// Update is called once per frame
	void Update () {

	}
}
