/*
 * Freezes this object's Animator at start, then on each ButtonAction1 press by Rewired player 0
 * replays the Odometer state from 75% of the way through.
 */
using UnityEngine;

using Rewired;

public class Odometer : MonoBehaviour {
	
	private Animator _animator;

	private Player player;


	void Start () {
		
		_animator = GetComponent<Animator>();

		player = ReInput.players.GetPlayer(0);


		_animator.Stop ();

	}
	

	void Update (){

				if (player.GetButtonDown ("ButtonAction1")) {
			
						_animator.Play ("Odometer", 0, 0.75f);	
						
				}
	}
}
