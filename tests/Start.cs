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
}
