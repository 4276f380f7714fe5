/*
 * Counts hits from triggers tagged "mouthfoam" on this collider, spawning one foam clone on the
 * mouth per hit. At 32 hits it shows the win canvas for playerID.
 */
using UnityEngine;

public class MouthFoam : MonoBehaviour
{
	public GameObject mouth;
	public GameObject foamprefab;
	private int foamtimer = 5;
	bool timetofoam;
	int foamCounter;
	public Canvas winScreenCanvas;
	private winScreen winScreen;
	public int playerID;
    private SoundManager sfxSounds;
	void Start ()
	{
		winScreen = winScreenCanvas.GetComponent<winScreen> ();
        sfxSounds = GameObject.Find("SoundObject").GetComponent<SoundManager>();
	}
	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.tag == "mouthfoam") {
						timetofoam = true;
						foamCounter += 1;
            sfxSounds.SFXToothpasteOnBrush();

						// The counter resets to 0 here, but the win sound plays only once per
						// SoundManager.
						if (foamCounter >= 32) {
                sfxSounds.SFXWinSound();
								foamCounter = 0;
								winScreenCanvas.gameObject.SetActive (true);
								winScreen.PlayerWins (playerID);
						}
						// foamtimer is at most 7 before this subtraction, so it always drops below
						// 7 and every hit spawns foam and resets it to 7. The values run 5→4 on
						// the first hit, then 7→6 on each later hit.
						foamtimer = foamtimer - 1;
						if (foamtimer < 7) {
								foamtimer = 7;
								GameObject foam = Instantiate (foamprefab, mouth.transform.position, Quaternion.identity);
								foam.transform.parent = mouth.transform;
								// Adds a random offset of up to ±0.35 horizontally and ±0.1
								// vertically from the mouth's centre.
								foam.transform.position += new Vector3 (Random.Range (-0.35f, 0.35f), Random.Range (-0.1f, 0.1f), 0.0f);
						}
				}
	}
	private void OnTriggerExit2D (Collider2D col)
	{
		if (col.gameObject.tag == "mouthfoam") {
			timetofoam = false;
		}
	}
}
