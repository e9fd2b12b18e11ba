using System.IO;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// The engine stand-in keeps one scene in static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Loads a scene of the start on a clean slate and runs its first frame.
/// </summary>
static class Start {
	public static void Scene (System.Action build) {
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Application.loadedLevelName = null;
		CrossPlatformInputManager.SetAxis ("Horizontal", 0);
		CrossPlatformInputManager.SetAxis ("Vertical", 0);
		Host.LoadScene (build);
		Host.Frame (0.02f);
	}

	/// <summary>
	/// The game scene at a saved level, past the tutorial unless tutor is 0.
	/// </summary>
	public static GameManager Game (int level, int tutor = 1, bool spawning = false) {
		Scene (() => {
			PlayerPrefs.SetInt ("LevelCurrent", level);
			PlayerPrefs.SetInt ("tutor", tutor);
			Scenes.Game ();
			animals = GameObject.Find ("FoxVillage").GetComponent<SpawnBot> ().bots;
			GameObject.Find ("Spawners").SetActive (spawning);
		});
		return GameManager.Instance;
	}

	static GameObject[] animals;

	/// <summary>
	/// A clone of the scene's animal prefab of that name, as a spawner makes it.
	/// </summary>
	public static BotController Animal (string name, Vector3 at) {
		foreach (GameObject prefab in animals)
			if (prefab.name == name)
				return ((GameObject)Object.Instantiate (prefab, at, Quaternion.identity)).GetComponent<BotController> ();
		return null;
	}

	/// <summary>
	/// A new object with a collider, as the host hands it to trigger events.
	/// </summary>
	public static Collider Collider (string name, string tag = "Untagged") {
		GameObject go = new GameObject (name);
		go.tag = tag;
		return go.AddComponent<SphereCollider> ();
	}

	public static void Frames (int count) {
		for (int i = 0; i < count; i++)
			Host.Frame (0.02f);
	}

	/// <summary>
	/// What the action writes to the console: the stand-ins' log, sounds and loads.
	/// </summary>
	public static string Output (System.Action action) {
		TextWriter console = System.Console.Out;
		StringWriter output = new StringWriter ();
		System.Console.SetOut (output);
		try {
			action ();
		} finally {
			System.Console.SetOut (console);
		}
		return output.ToString ();
	}
}
