// Stand-in for the Rewired input plug-in, which can't be had here. It holds only the members that
// src/ calls, and the host's part: once a frame the host says which actions and axis values each
// player's controller holds (Hold), and it connects and disconnects controllers.
using System;
using System.Collections.Generic;

namespace Rewired {
	public enum ControllerType {
		Joystick
	}

	public class ControllerStatusChangedEventArgs : EventArgs {
		public string name;
		public int controllerId;
		public ControllerType controllerType;
	}

	public class ControllerMap {
		public bool enabled;
	}

	public class MapHelper {
		readonly Dictionary<string, ControllerMap> maps = new Dictionary<string, ControllerMap> ();

		/// <summary>
		/// The same map for the same arguments.
		/// </summary>
		public ControllerMap GetMap (ControllerType controllerType, int controllerId, string categoryName, string layoutName)
		{
			string key = controllerType + "/" + controllerId + "/" + categoryName + "/" + layoutName;
			if (!maps.ContainsKey (key)) {
				maps [key] = new ControllerMap ();
			}
			return maps [key];
		}
	}

	public class ControllerHelper {
		public readonly MapHelper maps = new MapHelper ();
	}

	public class Player {
		Dictionary<string, float> next = new Dictionary<string, float> ();
		Dictionary<string, float> held = new Dictionary<string, float> ();
		Dictionary<string, float> before = new Dictionary<string, float> ();
		public readonly ControllerHelper controllers = new ControllerHelper ();

		/// <summary>
		/// The host's part: the controller holds this action, at this value, in the next frame.
		/// </summary>
		public void Hold (string actionName, float value)
		{
			next [actionName] = value;
		}

		internal void NextFrame ()
		{
			before = held;
			held = next;
			next = new Dictionary<string, float> ();
		}

		public bool GetButton (string actionName)
		{
			return GetAxis (actionName) != 0;
		}

		/// <summary>
		/// Held this frame and not the frame before.
		/// </summary>
		public bool GetButtonDown (string actionName)
		{
			return GetButton (actionName) && !(before.ContainsKey (actionName) && before [actionName] != 0);
		}

		public float GetAxis (string actionName)
		{
			return held.ContainsKey (actionName) ? held [actionName] : 0;
		}
	}

	public class PlayerHelper {
		internal readonly Dictionary<int, Player> all = new Dictionary<int, Player> ();

		/// <summary>
		/// The same Player for the same id.
		/// </summary>
		public Player GetPlayer (int playerId)
		{
			if (!all.ContainsKey (playerId)) {
				all [playerId] = new Player ();
			}
			return all [playerId];
		}
	}

	public static class ReInput {
		public static PlayerHelper players = new PlayerHelper ();
		public static event Action<ControllerStatusChangedEventArgs> ControllerConnectedEvent;
		public static event Action<ControllerStatusChangedEventArgs> ControllerDisconnectedEvent;
		public static event Action<ControllerStatusChangedEventArgs> ControllerPreDisconnectEvent;

		public static void Connect (int controllerId, string name)
		{
			ControllerConnectedEvent?.Invoke (Joystick (controllerId, name));
		}

		public static void Disconnect (int controllerId, string name)
		{
			ControllerPreDisconnectEvent?.Invoke (Joystick (controllerId, name));
			ControllerDisconnectedEvent?.Invoke (Joystick (controllerId, name));
		}

		static ControllerStatusChangedEventArgs Joystick (int controllerId, string name)
		{
			return new ControllerStatusChangedEventArgs { name = name, controllerId = controllerId, controllerType = ControllerType.Joystick };
		}

		internal static void NextFrame ()
		{
			foreach (Player player in players.all.Values) {
				player.NextFrame ();
			}
		}

		internal static void Reset ()
		{
			players = new PlayerHelper ();
			ControllerConnectedEvent = ControllerDisconnectedEvent = ControllerPreDisconnectEvent = null;
		}
	}
}
