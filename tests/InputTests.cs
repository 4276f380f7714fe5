using Rewired;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class InputTests {
	[Fact]
	public void EachPlayersActionsBecomeFlagsInThatPlayersArray ()
	{
		Engine.Reset ();
		new GameObject ("Player1").AddComponent<PlayerController> ().playerId = 0;
		new GameObject ("Player2").AddComponent<PlayerController> ().playerId = 1;
		ReInput.players.GetPlayer (0).Hold ("ButtonAction1", 1);
		ReInput.players.GetPlayer (1).Hold ("TriggerAction2", 1);
		Engine.Frame ();
		ReInput.players.GetPlayer (0).Hold ("Stick1ActionX", 1);
		Engine.Frame ();
		Assert.Equal (new[] { 0, 1 }, new[] { Constants.PlayerInputArray [0], Constants.PlayerInputArray [13] });
		Assert.Equal (new[] { 0, 0 }, new[] { Constants.Player2InputArray [11], Constants.Player2InputArray [13] });
	}
}
