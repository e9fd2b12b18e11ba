/*
 * Each test builds a scene through Start, moves it on with Start.Frames or Host.Frame, and asserts
 * on the animals, the spawners, the task zone, the level goals and the optimizer. Objects passed
 * to Object.Destroy are only queued and removed at the end of the next frame. Once removed, they
 * compare equal to null, which the `== null` checks rely on. Start.Output captures what a block
 * writes, so sounds, ads and missions are checked as text.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BotTests {
	[Fact]
	public void AnimalTakesItsTypeBitesTurnsAggressiveRunsAndDespawns () {
		// The fox is placed one unit in front of the player, close enough to bite on the first
		// frame.
		Start.Game (1);
		BotController fox = Start.Animal ("BotFox", new Vector3 (0, 0.4f, 1));
		Assert.Equal (7, fox.botType);
		// One frame brings health to 95, tints the red overlay to alpha 0.6 and logs the attack
		// sound. Ten more frames leave health at 95, so standing in contact does not bite again
		// within that span.
		string log = Start.Output (() => Start.Frames (1));
		Assert.Equal (95, PlayerController.Instance.healthCurrent);
		Assert.Equal (0.6f, GameObject.Find ("FadeRed").GetComponent<Image> ().color.a);
		Assert.Contains ("Sound small_animal_attack", log);
		Start.Frames (10);
		Assert.Equal (95, PlayerController.Instance.healthCurrent);
		// The fox only leaves the scene at the end of the next frame, so it shares that frame with
		// the boar below.
		Object.Destroy (fox.gameObject);

		// A boar in the same spot stays passive and does not bite until it is hurt. Dropping its
		// health to 90 turns it aggressive within one frame.
		BotController boar = Start.Animal ("BotBoar", new Vector3 (0, 0.4f, 1));
		Start.Frames (2);
		Assert.False (boar.agressive);
		Assert.Equal (95, PlayerController.Instance.healthCurrent);
		boar.healthCurrent = 90;
		Start.Frames (1);
		Assert.True (boar.agressive);
		Object.Destroy (boar.gameObject);

		// This horse starts ten units behind the player and is marked coward. One frame puts it in
		// state 1, playing Gallop. Ten more carry it past z = -11, further away from the player.
		BotController coward = Start.Animal ("BotHorse", new Vector3 (0, 0.4f, -10));
		coward.coward = true;
		Start.Frames (1);
		Assert.Equal (1, coward.state);
		Assert.True (coward.GetComponent<Animation> ().IsPlaying ("Gallop"));
		Start.Frames (10);
		Assert.True (coward.transform.position.z < -11);

		// Both boars are 130 units from the player. After one frame the unmarked one is gone and
		// the one with iNeed set remains.
		BotController far = Start.Animal ("BotBoar", new Vector3 (130, 0.4f, 0));
		BotController needed = Start.Animal ("BotBoar", new Vector3 (0, 0.4f, 130));
		needed.iNeed = true;
		Start.Frames (1);
		Assert.True (far == null);
		Assert.False (needed == null);
	}

	[Fact]
	public void BordersTurnAndCalmWaterTurnsAndKillZoneRemovesWithNoReward () {
		GameManager gm = Start.Game (1);
		BotController wolf = Start.Animal ("BotWolf", new Vector3 (0, 0.4f, 50));
		wolf.healthCurrent = 60;
		// Start.Collider builds a collider with a name and a tag; SendMessage delivers the trigger
		// directly, with no physics. A BotBorder trigger must turn the wolf to face -z without
		// making it aggressive, even a frame later.
		wolf.gameObject.SendMessage ("OnTriggerEnter", Start.Collider ("Fence", "BotBorder"));
		Assert.Equal (-1, wolf.transform.forward.z, 3);
		Assert.False (wolf.agressive);
		Assert.Equal (60, wolf.healthMax);
		Start.Frames (1);
		Assert.False (wolf.agressive);

		// A water trigger turns it back to +z.
		wolf.gameObject.SendMessage ("OnTriggerEnter", Start.Collider ("Lake", "water"));
		Assert.Equal (1, wolf.transform.forward.z, 3);

		wolf.gameObject.SendMessage ("OnTriggerEnter", Start.Collider ("Pit", "DeadForAnimal"));
		// After DeadForAnimal the wolf must still exist after 2.9 and be gone after a further 0.2.
		// This pins its removal between those two times.
		Host.Frame (2.9f);
		Assert.False (wolf == null);
		Host.Frame (0.2f);
		Assert.True (wolf == null);
		// Removal by the kill zone pays no XP, no currency and no mission kill.
		Assert.Equal (0, gm.playerInfo.XP);
		Assert.Equal (0, gm.playerInfo.xpCurrency);
		Assert.Equal (0, GameManager.Instance.GetComponent<MissionManager> ().killCurrent);
	}

	[Fact]
	public void DeathPaysByTypeCountsMissionsInTheZoneAndRemovesTheBody () {
		GameManager gm = Start.Game (1);
		PlayerController pc = PlayerController.Instance;
		BotController fox = Start.Animal ("BotFox", new Vector3 (0, 0.4f, 50));
		fox.healthCurrent = 0;
		// A fox at zero health pays 35 XP and 35 currency, sets currentFox to 0, counts one kill,
		// logs the death sound and plays "death".
		string log = Start.Output (() => Start.Frames (1));
		Assert.Equal (35, gm.playerInfo.XP);
		Assert.Equal (35, gm.playerInfo.xpCurrency);
		Assert.Equal (0, pc.currentFox);
		Assert.Equal (1, gm.GetComponent<MissionManager> ().killCurrent);
		Assert.Contains ("Sound big_animal_dei", log);
		Assert.True (fox.GetComponent<Animation> ().IsPlaying ("death"));
		// The body must outlast 7.9 and be gone by 8.1.
		Host.Frame (7.9f);
		Assert.False (fox == null);
		Host.Frame (0.2f);
		Assert.True (fox == null);

		// With the task zone held, a boar killed at -5 health (below zero) still counts. It sets
		// currentBoar to 1, adds a second kill and pays 45: XP goes from 35 to 80.
		pc.task_aux.correct_zone = true;
		BotController boar = Start.Animal ("BotBoar", new Vector3 (0, 0.4f, 50));
		boar.healthCurrent = -5;
		Start.Frames (3);
		Assert.Equal (1, pc.currentBoar);
		Assert.Equal (80, gm.playerInfo.XP);
		Assert.Equal (2, gm.GetComponent<MissionManager> ().killCurrent);

		pc.task_aux.correct_zone = false;
		// With the zone released, another boar pays the same 45, taking XP from 80 to 125 and
		// currency with it.
		boar = Start.Animal ("BotBoar", new Vector3 (0, 0.4f, 50));
		boar.healthCurrent = 0;
		Start.Frames (1);
		Assert.Equal (125, gm.playerInfo.XP);
		Assert.Equal (125, gm.playerInfo.xpCurrency);
	}

	[Fact]
	public void HealthBarsFollowHealthClampedAtZero () {
		Start.Game (1);
		BotController bear = Start.Animal ("BotBear", new Vector3 (0, 0.4f, 60));
		// The first HealthIndicator under the bear drives two scaled bars, ind and indb.
		HealthIndicator bar = bear.GetComponentsInChildren<HealthIndicator> () [0];
		// At health 75, ind must scale to 0.25 and indb to 0.75. At -20, the bars are expected at
		// 0 and 1, not at negative widths.
		bear.healthCurrent = 75;
		Start.Frames (1);
		Assert.Equal (0.25f, bar.ind.localScale.x);
		Assert.Equal (0.75f, bar.indb.localScale.x);
		bear.healthCurrent = -20;
		Start.Frames (1);
		Assert.Equal (0, bar.ind.localScale.x);
		Assert.Equal (1, bar.indb.localScale.x);

		Wizard wizard = Object.FindObjectOfType<Wizard> ();
		WizardHealthIndicator wizardBar = Object.FindObjectOfType<WizardHealthIndicator> ();
		// The wizard's bar must read 0.25 at health 50. At -1 it must read 0 and 1, clamped the
		// same way.
		wizard.Health = 50;
		Start.Frames (1);
		Assert.Equal (0.25f, wizardBar.ind.localScale.x);
		wizard.Health = -1;
		Start.Frames (1);
		Assert.Equal (0, wizardBar.ind.localScale.x);
		Assert.Equal (1, wizardBar.indb.localScale.x);
	}

	[Fact]
	public void SpawnersNearThePlayerCreateWhatTheirRollNames () {
		GameManager gm = Start.Game (1, spawning: true);
		// With the player 500 units back, 200 frames must spawn no Animal or food.
		gm.PL.transform.position = new Vector3 (0, 0, -500);
		Start.Frames (200);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Animal"));
		Assert.Empty (GameObject.FindGameObjectsWithTag ("food"));

		// Near the spawners, frames run until something appears, capped at 2000 frames. The cap is
		// there because spawning depends on the spawner's rolls.
		gm.PL.transform.position = Vector3.forward * 20;
		for (int i = 0; i < 2000 && GameObject.FindGameObjectsWithTag ("Animal").Length + GameObject.FindGameObjectsWithTag ("food").Length == 0; i++)
			Start.Frames (1);
		Assert.True (GameObject.FindGameObjectsWithTag ("Animal").Length + GameObject.FindGameObjectsWithTag ("food").Length > 0);

		SpawnBotInit spawning = Object.FindObjectOfType<SpawnBotInit> ();
		// Spawner 0 makes a fox at roll 30. Spawner 1 makes nothing at 30 but a fox at 11. Spawner
		// 2 makes a man at 20 and a horse at 28.
		Assert.Equal ("BotFox(Clone)", Roll (spawning, 0, 30));
		Assert.Null (Roll (spawning, 1, 30));
		Assert.Equal ("BotFox(Clone)", Roll (spawning, 1, 11));
		Assert.Equal ("BotMan(Clone)", Roll (spawning, 2, 20));
		Assert.Equal ("BotHorse(Clone)", Roll (spawning, 2, 28));
		// With spawnHorsesInVillage off, roll 28 at spawner 2 creates nothing.
		spawning.spawns [2].spawnHorsesInVillage = false;
		Assert.Null (Roll (spawning, 2, 28));
	}

	[Fact]
	public void TaskZoneHoldsWhileThePlayersFrontIsInside () {
		Start.Game (1);
		TaskAuxScript zone = PlayerController.Instance.task_aux;
		// trforward's sphere collider is the player's front. Only it sets correct_zone on entry
		// and clears it on exit, and the Deer collider's enter and exit change nothing.
		Collider front = GameObject.Find ("trforward").GetComponent<SphereCollider> ();
		zone.gameObject.SendMessage ("OnTriggerEnter", Start.Collider ("Deer"));
		Assert.False (zone.correct_zone);
		zone.gameObject.SendMessage ("OnTriggerEnter", front);
		Assert.True (zone.correct_zone);
		zone.gameObject.SendMessage ("OnTriggerExit", Start.Collider ("Deer"));
		Assert.True (zone.correct_zone);
		zone.gameObject.SendMessage ("OnTriggerExit", front);
		Assert.False (zone.correct_zone);
	}

	[Fact]
	public void LevelGoalsWinOnceOnTheirOwnLevelOnly () {
		GameManager gm = Start.Game (2);
		// On level 2, task_aux must follow the wolf to the wolf's z after one frame.
		BotController wolf = GameObject.Find ("BotWolf").GetComponent<BotController> ();
		wolf.transform.position = new Vector3 (5, 0, 60);
		Start.Frames (1);
		Assert.Equal (wolf.transform.position.z, PlayerController.Instance.task_aux.transform.position.z);
		wolf.healthCurrent = 0;
		string log = Start.Output (() => Start.Frames (3));
		// Killing the wolf must log "no ad shown" exactly once over three frames, win and save
		// LevelCurrent 3.
		Assert.Single (System.Text.RegularExpressions.Regex.Matches (log, "no ad shown"));
		Assert.Equal (GameManager.GameState.Win, gm.gameState);
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelCurrent"));

		// Level 1 has no active BotWolf, and the front touching Item there leaves the game in
		// Play.
		gm = Start.Game (1);
		Assert.Null (GameObject.Find ("BotWolf"));
		Collider front = GameObject.Find ("trforward").GetComponent<SphereCollider> ();
		GameObject item = GameObject.Find ("Item");
		item.SendMessage ("OnTriggerEnter", front);
		Assert.Equal (GameManager.GameState.Play, gm.gameState);

		gm = Start.Game (3);
		item = GameObject.Find ("Item");
		// On level 3 only the front's collider wins through Item, saving LevelEnded 3.
		item.SendMessage ("OnTriggerEnter", Start.Collider ("Deer"));
		Assert.Equal (GameManager.GameState.Play, gm.gameState);
		item.SendMessage ("OnTriggerEnter", GameObject.Find ("trforward").GetComponent<SphereCollider> ());
		Assert.Equal (GameManager.GameState.Win, gm.gameState);
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelEnded"));
	}

	[Fact]
	public void OptimizerHidesFarTaggedObjectsAndInitCreatesItsPrefabs () {
		GameManager gm = Start.Game (1);
		Assert.NotNull (GameObject.Find ("Weather(Clone)"));
		Optimizer optimizer = gm.PL.GetComponent<Optimizer> ();
		// The private field g holds the objects the optimizer toggles. After two frames at the
		// start, entries 0 and 1 are expected active and entries 2 and 3 hidden.
		GameObject[] trees = (GameObject[])typeof (Optimizer).GetField ("g", BindingFlags.Instance | BindingFlags.NonPublic).GetValue (optimizer);
		Start.Frames (2);
		Assert.True (trees [0].activeSelf);
		Assert.True (trees [1].activeSelf);
		Assert.False (trees [2].activeSelf);
		Assert.False (trees [3].activeSelf);

		// Moving the player to x = 90 must flip them: entry 0 hidden and entry 3 shown. Entry 2 is
		// destroyed first, so these frames run with a destroyed entry in the array.
		gm.PL.transform.position = new Vector3 (90, 0, 0);
		Object.Destroy (trees [2]);
		Start.Frames (3);
		Assert.False (trees [0].activeSelf);
		Assert.True (trees [3].activeSelf);
	}

	/// <summary>
	/// What SpawnBotInit creates at spawner x for roll rnd.
	/// </summary>
	static string Roll (SpawnBotInit spawning, int x, int rnd) {
		// Animals present before the call are recorded, so a new one can be told apart afterwards.
		List<GameObject> before = new List<GameObject> (GameObject.FindGameObjectsWithTag ("Animal"));
		typeof (SpawnBotInit).GetField ("x", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (spawning, x);
		typeof (SpawnBotInit).GetField ("rnd", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (spawning, rnd);
		// Roll sets the private fields x and rnd and calls the private CreateBot with spawner x
		// and roll rnd, bypassing the spawner's own timing and randomness.
		typeof (SpawnBotInit).GetMethod ("CreateBot", BindingFlags.Instance | BindingFlags.NonPublic).Invoke (spawning, new object[] { spawning.spawns [x], rnd });
		// The first Animal-tagged object not in the earlier list is the one created. Only objects
		// tagged Animal are compared.
		foreach (GameObject go in GameObject.FindGameObjectsWithTag ("Animal"))
			if (!before.Contains (go))
				return go.name;
		// Null means the roll created no Animal: none at all, or only objects with another tag.
		return null;
	}
}
