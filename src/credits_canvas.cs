/*
 * Back button for the credits canvas: hides it and shows the main menu.
 */
using UnityEngine;

public class credits_canvas : MonoBehaviour {
	public Canvas mainmenu;
	public void vanishintothinair(){
		gameObject.SetActive (false);
		mainmenu.gameObject.SetActive (true);
	}
}
