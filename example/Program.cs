// The start: loads the menu, presses the level button named on the command line (a number, or
// "survival"; 1 when none), loads the game scene and runs a few seconds with the joystick pushed
// forward, as the engine would.
using System;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public static class Program {
	public static void Main (string[] args) {
		Host.LoadScene (Scenes.Menu);
		Host.Frame (0.02f);
		Console.WriteLine ("Menu shows the " + (GameObject.Find ("Modes") != null ? "mode screen" : "level list"));

		MenuManager menu = UnityEngine.Object.FindObjectOfType<MenuManager> ();
		string choice = args.Length > 0 ? args [0] : "1";
		if (choice == "survival")
			menu.LoadSurvival ();
		else
			menu.LoadLevel (int.Parse (choice));
		if (Application.loadedLevelName != "game") {
			Console.WriteLine ("Level " + choice + " is locked");
			return;
		}

		Host.LoadScene (Scenes.Game);
		GameManager gm = GameManager.Instance;
		Console.WriteLine ("Game at level " + gm.playerInfo.LevelCurrent + ", state " + gm.gameState);
		if (GameObject.Find ("Tutorial") != null) {
			gm.SaveTutor ();
			gm.ChangeState ("Play");
			Console.WriteLine ("Tutorial closed");
		}

		CrossPlatformInputManager.SetAxis ("Vertical", 1);
		Transform player = gm.PL.transform;
		for (int second = 1; second <= 5; second++) {
			for (int frame = 0; frame < 50; frame++)
				Host.Frame (0.02f);
			Console.WriteLine ("{0}s: position {1}, health {2}, XP {3}, currency {4}, level {5}, {6}", second, player.position,
				PlayerController.Instance.healthCurrent, gm.playerInfo.XP, gm.playerInfo.xpCurrency, gm.playerInfo.PLEVEL, gm.gameState);
		}
	}
}
