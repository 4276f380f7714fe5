/*
 * Destroys each gel clone once it falls below y = -10.
 */
using UnityEngine;

public class ToothpasteGelScript : MonoBehaviour {
	void Update () {
		if(transform.position.y < -10f) {
						Destroy (gameObject);
				}
	}
}
