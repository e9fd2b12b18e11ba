/*
 * Tests of the menu: which panel opens and the level buttons drawn from saved progress, loading an
 * unlocked or locked level, and survival mode. All tests go through one helper that writes
 * PlayerPrefs before the menu scene starts.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	static MenuManager Menu (int lvls, int levelCurrent, int levelEnded) {
		// The prefs are set inside the Start.Scene block, before Scenes.Menu, so the menu reads
		// them on start.
		Start.Scene (() => {
			PlayerPrefs.SetInt ("lvls", lvls);
			PlayerPrefs.SetInt ("LevelCurrent", levelCurrent);
			PlayerPrefs.SetInt ("LevelEnded", levelEnded);
			Scenes.Menu ();
		});
		return Object.FindObjectOfType<MenuManager> ();
	}

	[Fact]
	public void MenuOpensOnModesOrTheLevelListWithProgressShown () {
		MenuManager menu = Menu (0, 1, 0);
		Assert.True (menu.modes.activeSelf);
		Assert.False (menu.lvls.activeSelf);
		Assert.NotNull (GameObject.Find ("Notifications(Clone)"));

		// lvls = 1 opens the level list and is reset to 0; the default of -1 shows the key is
		// written, not removed. With 3 current and 2 ended, button 1 reads "completed", button 2
		// "opened" and button 3 has no sprite.
		menu = Menu (1, 3, 2);
		Assert.False (menu.modes.activeSelf);
		Assert.True (menu.lvls.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("lvls", -1));
		Assert.Equal ("completed", menu.level_buttons [1].sprite.name);
		Assert.Equal ("opened", menu.level_buttons [2].sprite.name);
		Assert.Null (menu.level_buttons [3].sprite);
	}

	[Fact]
	public void UnlockedLevelLoadsTheGameAndLockedOneDoesNothing () {
		MenuManager menu = Menu (0, 3, 2);
		// Level 4 beyond LevelCurrent 3 loads nothing and shows no loading text. Level 3 loads
		// "game" and saves GAMEMODE 0. At 15/15, level 16 stays locked.
		menu.LoadLevel (4);
		Assert.Null (Application.loadedLevelName);
		Assert.False (menu.textLoading.activeSelf);

		menu.LoadLevel (3);
		Assert.Equal ("game", Application.loadedLevelName);
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelCurrent"));
		Assert.Equal (0, PlayerPrefs.GetInt ("GAMEMODE", -1));
		Assert.True (menu.textLoading.activeSelf);

		menu = Menu (0, 15, 15);
		menu.LoadLevel (16);
		Assert.Null (Application.loadedLevelName);
	}

	[Fact]
	public void SurvivalSavesLevelZeroAndModeOne () {
		MenuManager menu = Menu (0, 5, 4);
		// Survival saves LevelCurrent 0 and GAMEMODE 1.
		menu.LoadSurvival ();
		Assert.Equal ("game", Application.loadedLevelName);
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelCurrent", -1));
		Assert.Equal (1, PlayerPrefs.GetInt ("GAMEMODE"));
	}
}
