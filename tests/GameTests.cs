/*
 * Tests of the menu reset, the game's start from saved PlayerPrefs, the tutorial, the HUD and
 * joystick, the game states and level changes, winning, losing, levelling up and sounds. Each test
 * sets up its scene through Start and checks the saved keys, Time.timeScale and
 * Application.loadedLevelName.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class GameTests {
	[Fact]
	public void ResetWipesSavedKeysAndLinksOpen () {
		Start.Scene (Scenes.Menu);
		PlayerPrefs.SetInt ("XP", 500);
		PlayerPrefs.SetInt ("tutor", 1);
		MenuManager menu = Object.FindObjectOfType<MenuManager> ();
		menu.ResetPlayerData ();
		Assert.False (PlayerPrefs.HasKey ("XP"));
		Assert.False (PlayerPrefs.HasKey ("tutor"));
		// OpenGameURL is checked through the line it logs, on the menu and in the game alike.
		Assert.Contains ("Open URL menu-link", Start.Output (() => menu.OpenGameURL ("menu-link")));

		GameManager gm = Start.Game (1);
		Assert.Contains ("Open URL game-link", Start.Output (() => gm.OpenGameURL ("game-link")));
	}

	[Fact]
	public void GameStartsFromSavedDataAndFirstRunPausesOnTheTutorial () {
		// The prefs are written inside the Start.Scene block before Scenes.Game runs, so the game
		// starts from them.
		Start.Scene (() => {
			PlayerPrefs.SetInt ("LevelCurrent", 4);
			PlayerPrefs.SetInt ("XP", 120);
			PlayerPrefs.SetInt ("healthLvl", 2);
			PlayerPrefs.SetInt ("waterLvl", 1);
			Scenes.Game ();
		});
		GameManager gm = GameManager.Instance;
		// With these prefs the game must read level 4 and XP 120 at PLEVEL 1. It must build health
		// 300, water 200 and energy 100.
		Assert.Equal (4, gm.playerInfo.LevelCurrent);
		Assert.Equal (120, gm.playerInfo.XP);
		Assert.Equal (1, gm.playerInfo.PLEVEL);
		Assert.Equal (300, PlayerController.Instance.healthMax);
		Assert.Equal (300, PlayerController.Instance.healthCurrent);
		Assert.Equal (200, PlayerController.Instance.waterMax);
		Assert.Equal (100, PlayerController.Instance.energyMax);
		// Without the tutor key the tutorial opens paused, with timeScale 0; the level-4 game
		// started through Start.Game opens in Play.
		Assert.True (gm.totObj.gameObject.activeSelf);
		Assert.Equal (GameManager.GameState.Pause, gm.gameState);
		Assert.Equal (0, Time.timeScale);

		gm = Start.Game (4);
		Assert.False (gm.totObj.gameObject.activeSelf);
		Assert.Equal (GameManager.GameState.Play, gm.gameState);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ClosingTheTutorialSavesItAndTheStorePaysNoBonus () {
		GameManager gm = Start.Game (1, 0);
		// SaveTutor must store tutor = 1, log "no bonus" and leave currency at 0.
		string log = Start.Output (gm.SaveTutor);
		Assert.Equal (1, PlayerPrefs.GetInt ("tutor"));
		Assert.Contains ("no bonus", log);
		Assert.Equal (0, gm.playerInfo.xpCurrency);
	}

	[Fact]
	public void HudFollowsPlayerInfoAndTheJoystickMovesAndTurnsThePlayer () {
		GameManager gm = Start.Game (1);
		// The HUD is expected to show currency 250 as "250". XP 200 must fill the bar to 0.5, half
		// the 400 the level-up test shows being used at level 1.
		gm.playerInfo.xpCurrency = 250;
		gm.playerInfo.XP = 200;
		Transform player = gm.PL.transform;
		// The joystick axes are set directly. Vertical 1 must move the player along +z with no x
		// drift and play "run"; Horizontal 1 must turn it. Both at 0 return it to "idle1".
		CrossPlatformInputManager.SetAxis ("Vertical", 1);
		Start.Frames (2);
		Assert.Equal ("250", gm.CurrencyText.text);
		Assert.Equal (0.5f, gm.xpBar.fillAmount);
		Assert.Equal (1, gm.JoyPos.y);
		Assert.True (player.position.z > 0);
		Assert.Equal (0, player.position.x, 3);
		Assert.True (PlayerController.Instance.anim.IsPlaying ("run"));

		CrossPlatformInputManager.SetAxis ("Vertical", 0);
		CrossPlatformInputManager.SetAxis ("Horizontal", 1);
		Start.Frames (2);
		Assert.True (player.rotation.eulerAngles.y > 0);

		CrossPlatformInputManager.SetAxis ("Horizontal", 0);
		Start.Frames (2);
		Assert.True (PlayerController.Instance.anim.IsPlaying ("idle1"));
	}

	[Fact]
	public void StatesMenuRestartAndNext () {
		GameManager gm = Start.Game (2);
		gm.ChangeState ("Pause");
		Assert.Equal (GameManager.GameState.Pause, gm.gameState);
		Assert.Equal (0, Time.timeScale);
		// An unknown state name logs "STATE NOT FOUND!" and keeps Pause.
		Assert.Contains ("STATE NOT FOUND!", Start.Output (() => gm.ChangeState ("Jump")));
		Assert.Equal (GameManager.GameState.Pause, gm.gameState);
		gm.ChangeState ("Play");
		Assert.Equal (1, Time.timeScale);

		gm.ChangeState ("Pause");
		// LoadMenu stores its argument under lvls, sets timeScale back to 1 and loads "menu".
		gm.LoadMenu (1);
		Assert.Equal (1, PlayerPrefs.GetInt ("lvls"));
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("menu", Application.loadedLevelName);
		gm.LoadMenu (0);
		Assert.Equal (0, PlayerPrefs.GetInt ("lvls"));

		gm.playerInfo.XP = 77;
		// LevelRestart saves XP and reloads "game".
		gm.LevelRestart ();
		Assert.Equal ("game", Application.loadedLevelName);
		Assert.Equal (77, PlayerPrefs.GetInt ("XP"));
		// The level name is cleared so that a later load would show up. On this game neither the
		// second restart nor LevelNext outside Win is expected to load anything.
		Application.loadedLevelName = null;
		gm.LevelRestart ();
		gm.LevelNext ();
		Assert.Null (Application.loadedLevelName);

		gm = Start.Game (2);
		// On a fresh game in Win, LevelNext loads "game" with timeScale 1.
		gm.ChangeState ("Win");
		gm.LevelNext ();
		Assert.Equal ("game", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void WinningPaysByLevelSavesTheNextAndStopsAtFifteen () {
		GameManager gm = Start.Game (3);
		// Winning level 3 pays 300 XP and 300 currency. It saves LevelEnded 3 and LevelCurrent 4,
		// shows the win screen and stops time.
		PlayerController.Instance.WINWIN ();
		Assert.Equal (300, gm.playerInfo.XP);
		Assert.Equal (300, gm.playerInfo.xpCurrency);
		Assert.Equal ("300", gm.win_gold.text);
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelEnded"));
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelCurrent"));
		Assert.True (gm.screenWin.activeSelf);
		Assert.False (gm.screenGame.activeSelf);
		Assert.Equal (GameManager.GameState.Win, gm.gameState);
		Assert.Equal (0, Time.timeScale);

		// At level 15, LevelCurrent stays at 15.
		Start.Game (15);
		PlayerController.Instance.WINWIN ();
		Assert.Equal (15, PlayerPrefs.GetInt ("LevelCurrent"));
	}

	[Fact]
	public void NoHealthLosesOnce () {
		GameManager gm = Start.Game (1);
		PlayerController.Instance.healthCurrent = 0;
		string log = Start.Output (() => Start.Frames (3));
		// Multiline anchors "^Lose" to line starts. Exactly one such line over three frames means
		// losing runs once.
		Assert.Single (System.Text.RegularExpressions.Regex.Matches (log, "^Lose", System.Text.RegularExpressions.RegexOptions.Multiline));
		Assert.True (gm.screenLose.activeSelf);
		Assert.False (gm.screenGame.activeSelf);
		Assert.Equal (GameManager.GameState.Lose, gm.gameState);
	}

	[Fact]
	public void FullXPBarRaisesTheLevelWithRecruitsAndChildren () {
		GameManager gm = Start.Game (1);
		// From level 1, XP 450 rises one level and leaves 50. Reaching level 5 grants a recruit,
		// and reaching level 10 grants a child.
		gm.playerInfo.XP = 450;
		Start.Frames (1);
		Assert.Equal (2, gm.playerInfo.PLEVEL);
		Assert.Equal (50, gm.playerInfo.XP);
		Assert.Equal (0, gm.playerInfo.allyAmount);

		gm.playerInfo.PLEVEL = 4;
		gm.playerInfo.XP = 1000;
		Start.Frames (1);
		Assert.Equal (5, gm.playerInfo.PLEVEL);
		Assert.Equal (1, gm.playerInfo.allyAmount);
		Assert.Equal (0, gm.playerInfo.childAmount);

		gm.playerInfo.PLEVEL = 9;
		gm.playerInfo.XP = 2000;
		Start.Frames (1);
		Assert.Equal (10, gm.playerInfo.PLEVEL);
		Assert.Equal (1, gm.playerInfo.allyAmount);
		Assert.Equal (1, gm.playerInfo.childAmount);
	}

	[Fact]
	public void NamedSoundPlaysAndUnknownPlaysNothing () {
		Start.Game (1);
		// Known sound names log "Sound <name>", and "roar" logs nothing.
		Assert.Contains ("Sound event", Start.Output (() => Sounder.Instance.Play ("event")));
		Assert.Contains ("Sound wolf_attack", Start.Output (() => PlayerController.Instance.SoundPlay ("wolf_attack")));
		Assert.Equal ("", Start.Output (() => PlayerController.Instance.SoundPlay ("roar")));
	}
}
