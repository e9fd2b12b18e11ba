// The engine's part of the start: the "menu" and "game" scenes, built in code as the editor lays
// them out, with the inspector's values set. Art is blank placeholders with names.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Each method only adds objects to the world; nothing here removes objects made earlier.
/// </summary>
public static class Scenes {
	public static void Menu () {
		MenuManager menu = Make ("MenuManager").AddComponent<MenuManager> ();
		menu.textLoading = Make ("LoadingText", false);
		menu.not = Host.Prefab (Make ("Notifications"));
		menu.modes = Make ("Modes");
		menu.lvls = Make ("Levels", false);
		menu.completed = new Sprite { name = "completed" };
		menu.opened = new Sprite { name = "opened" };
		// Fifteen buttons, Level1 to Level15, one for each level up to LevelMax below.
		menu.level_buttons = new Image[15];
		for (int i = 0; i < 15; i++)
			menu.level_buttons [i] = Make ("Level" + (i + 1), parent: menu.lvls).AddComponent<Image> ();
		menu.playerInfo.LevelMax = 15;
	}

	/// <summary>
	/// GameManager, PlayerController and the mission and store components share one object, which
	/// herd.plGm also points to.
	/// </summary>
	public static void Game () {
		GameObject manager = Make ("GameManager");
		GameManager gm = manager.AddComponent<GameManager> ();
		PlayerController pc = manager.AddComponent<PlayerController> ();
		manager.AddComponent<MissionManager> ();
		manager.AddComponent<IfYouBuyItIGiveYouMoney> ();

		GameObject sounder = Make ("Sounder");
		sounder.AddComponent<AudioSource> ();
		string[] sounds = { "event", "get_goins", "small_animal_attack", "pig_attack", "wolf_attack", "big_animal_attack", "horse_attack", "swordSwing", "Goat", "big_animal_hit", "big_animal_dei", "smal_animal_die", "manDying" };
		AudioClip[] clips = new AudioClip[sounds.Length];
		for (int i = 0; i < sounds.Length; i++)
			clips [i] = new AudioClip { name = sounds [i] };
		sounder.AddComponent<Sounder> ().clips = clips;

		GameObject hud = Make ("ScreenGame");
		gm.screenGame = hud;
		gm.screenPause = Make ("ScreenPause", false);
		gm.screenWin = Make ("ScreenWin", false);
		gm.screenLose = Make ("ScreenLose", false);
		gm.win_gold = Make ("WinGold", parent: gm.screenWin).AddComponent<Text> ();
		gm.CurrencyText = Make ("Currency", parent: hud).AddComponent<Text> ();
		gm.xpBar = Make ("XPBar", parent: hud).AddComponent<Image> ();
		gm.totObj = Make ("Tutorial", false).AddComponent<TutorialController> ();

		// Tests find the player through the Player tag as well as through gm.PL.
		GameObject player = Make ("Player", tag: "Player");
		gm.PL = player;
		pc.player = player;
		pc.anim = player.AddComponent<Animation> ();
		pc.moveSpeed = 6;
		pc.turnSpeed = 90;
		player.AddComponent<SphereCollider> ();
		// The player's front. The task zone and the item react to this child's collider, not to
		// the player's own collider (see BotTests).
		Make ("trforward", parent: player).AddComponent<SphereCollider> ();
		Optimizer optimizer = player.AddComponent<Optimizer> ();
		optimizer.on = true;
		// This is a squared distance, 50 units. With the player at the origin, the trees below lie
		// at squared distances 100, 1000, 3700 and 8200, so only the first two stay active.
		optimizer.sqrDist = 2500;
		optimizer.steps = 2;
		optimizer.gtag = "tree";
		for (int i = 0; i < 4; i++)
			Make ("Tree", tag: "tree", at: new Vector3 (i * 30, 0, 10));

		neutralToAlly herd = player.AddComponent<neutralToAlly> ();
		herd.herd_sprite = new Sprite { name = "herd" };
		herd.baby_sprite = new Sprite { name = "baby" };
		herd.btnGetAlly = Make ("ButtonAlly", false, hud);
		herd.btnGetAlly.AddComponent<Image> ();
		herd.plGm = manager;
		// The breeding flash starts with its Image disabled. The herd test finds it on at 1.9 s
		// after a birth and off by 2.1 s.
		GameObject fadeSex = Make ("FadeSex", parent: hud);
		fadeSex.AddComponent<Image> ().enabled = false;
		herd.fadeToSex = fadeSex.AddComponent<FadeRed> ();
		herd.fadeToSex.intensity = 1;
		herd.fadeToSex.speed = 0.5f;
		herd.textLvl = Make ("Hint", false, hud);
		TutorSc hint = herd.textLvl.AddComponent<TutorSc> ();
		hint.label = herd.textLvl.AddComponent<Text> ();
		hint.destroy = false;
		herd.box = Make ("StatisticBox", parent: hud).AddComponent<StatisticBox> ();
		herd.box.herdText = Make ("Herd", parent: herd.box.gameObject).AddComponent<Text> ();
		herd.box.breedText = Make ("Children", parent: herd.box.gameObject).AddComponent<Text> ();

		GameObject zone = Make ("TaskZone", at: new Vector3 (0, 0, 80));
		zone.AddComponent<SphereCollider> ();
		pc.task_aux = zone.AddComponent<TaskAuxScript> ();

		GameObject camera = Make ("Camera");
		camera.AddComponent<EdgeDetectEffect> ();
		camera.AddComponent<ColorCorrectionRamp> ().textureRamp = new Texture { name = "ramp" };

		GameObject fadeRed = Make ("FadeRed", parent: hud);
		// The overlay starts fully transparent. A bite brings its alpha to the 0.6 intensity
		// (BotTests).
		fadeRed.AddComponent<Image> ().color = new Color (1, 0, 0, 0);
		fadeRed.AddComponent<FadeRed> ().intensity = 0.6f;
		fadeRed.GetComponent<FadeRed> ().speed = 1;

		GameObject villages = Make ("Willages");
		Make ("North", parent: villages, at: new Vector3 (0, 0, 300));
		Make ("East", parent: villages, at: new Vector3 (300, 0, 0));
		Make ("South", parent: villages, at: new Vector3 (0, 0, -300));

		GameObject ability = Make ("Ability", parent: hud);
		ability.AddComponent<Button> ();
		GameObject cooldown = Make ("Cooldown", parent: ability);
		cooldown.AddComponent<Image> ();
		btnCd cd = cooldown.AddComponent<btnCd> ();
		cd.water = 10;
		cd.energy = 20;

		GameObject coat = Make ("Coat", parent: hud);
		coat.AddComponent<Image> ();
		viewBuy shop = coat.AddComponent<viewBuy> ();
		shop.spArray = new Sprite[] { new Sprite { name = "coat0" }, new Sprite { name = "coat1" } };
		shop.textureArray = new Texture[] { new Texture { name = "coat0" }, new Texture { name = "coat1" } };
		shop.horseView = new Material { name = "deer" };
		// These arrays are indexed like spArray and textureArray. coat0 has 0 and is bought; coat1
		// has 500 and is not.
		shop.textureCount = new int[] { 0, 500 };
		shop.bought = new bool[] { true, false };
		shop.id = 1;
		shop.gm = gm;

		Make ("DevPanel", parent: hud).AddComponent<TestUI> ();

		// All three spawners share this list. The last entry is tagged food, not Animal, so the
		// tests' Animal counts never include it.
		GameObject[] bots = {
			Host.Prefab (Bot ("BotFox", 5, 60, true)),
			Host.Prefab (Bot ("BotBoar", 10, 100, false)),
			Host.Prefab (Bot ("BotWolf", 15, 120, true)),
			Host.Prefab (Bot ("BotBear", 30, 300, true)),
			Host.Prefab (Bot ("BotHorse", 10, 200, false)),
			Host.Prefab (Bot ("BotMan", 20, 150, true)),
			Host.Prefab (Bot ("FOOD1Grass", 0, 10, false, "food"))
		};
		// BotTests reaches these spawners as spawns 0, 1 and 2 in the order made here: fox
		// village, plain, village.
		GameObject spawners = Make ("Spawners");
		SpawnBotInit spawning = spawners.AddComponent<SpawnBotInit> ();
		spawning.dist = 2500;
		spawning.step = 1;
		SpawnBot foxes = Make ("FoxVillage", parent: spawners, at: new Vector3 (20, 0, 20)).AddComponent<SpawnBot> ();
		foxes.isItFoxSpawner = true;
		foxes.bots = bots;
		Make ("Plain", parent: spawners, at: new Vector3 (-20, 0, 20)).AddComponent<SpawnBot> ().bots = bots;
		SpawnBot village = Make ("Village", parent: spawners, at: new Vector3 (0, 0, 60)).AddComponent<SpawnBot> ();
		village.isSpawnerInVillage = true;
		village.spawnHorsesInVillage = true;
		village.bots = bots;

		Deer ("Deer", new Vector3 (5, 0, 5));
		// hChild is the template that a birth clones. It stays neutral with its collider off,
		// while the clone is made an ally.
		herd.hChild = Deer ("DeerChild", new Vector3 (0, 0, -50));
		herd.hChild.GetComponent<SphereCollider> ().enabled = false;
		herd.hChild.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		Make ("Giver", tag: "misGiver", at: new Vector3 (-5, 0, 5)).AddComponent<SphereCollider> ();

		GameObject confined = Bot ("BotWolf", 15, 120, true, at: new Vector3 (0, 0, 80));
		// iNeed keeps this wolf from the distance despawn that removes other far bots (BotTests).
		confined.GetComponent<BotController> ().iNeed = true;
		ConfineBot confine = confined.AddComponent<ConfineBot> ();
		// Only level 2 keeps this wolf. On level 1 no BotWolf remains after the start, and killing
		// it wins level 2.
		confine.levelNumber = 2;
		confine.task = pc.task_aux;
		confine.target = confined.transform;

		GameObject item = Make ("Item", at: new Vector3 (0, 0, 40));
		item.AddComponent<SphereCollider> ();
		// On level 3 the player's front reaching the item wins; on other levels the item does
		// nothing.
		item.AddComponent<ItemHasBeenFound> ().levelNumber = 3;

		GameObject wizardObject = Make ("Wizard", tag: "Wizard", at: new Vector3 (-40, 0, 0));
		Wizard wizard = wizardObject.AddComponent<Wizard> ();
		// With 200 as the maximum, 50 health shows a quarter bar, and one ally hit of 10 leaves
		// 190.
		wizard.health = wizard.healthMax = 200;
		wizard.agressive = true;
		wizardObject.AddComponent<SphereCollider> ();
		WizardHealthIndicator wizardBar = Make ("HealthBar", parent: wizardObject).AddComponent<WizardHealthIndicator> ();
		wizardBar.botc = wizard;
		wizardBar.ind = Make ("Fill", parent: wizardBar.gameObject).transform;
		wizardBar.indb = Make ("Back", parent: wizardBar.gameObject).transform;

		// Init creates its prefabs at start; the tests look for Weather(Clone).
		Make ("Init").AddComponent<Init> ().prefs = new GameObject[] { Host.Prefab (Make ("Weather")) };
	}

	/// <summary>
	/// at is a world position: it is set before parenting, and assigning transform.parent keeps the
	/// world position. An object made inactive stays inactive under an active parent.
	/// </summary>
	static GameObject Make (string name, bool active = true, GameObject parent = null, string tag = "Untagged", Vector3 at = default (Vector3)) {
		GameObject go = new GameObject (name);
		go.SetActive (active);
		go.tag = tag;
		go.transform.position = at;
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// health becomes the maximum. The tag defaults to Animal, which the spawner tests count.
	/// </summary>
	static GameObject Bot (string name, int damage, float health, bool agressive, string tag = "Animal", Vector3 at = default (Vector3)) {
		GameObject go = Make (name, tag: tag, at: at);
		go.AddComponent<Animation> ();
		go.AddComponent<SphereCollider> ();
		BotController bot = go.AddComponent<BotController> ();
		bot.damage = damage;
		bot.healthMax = health;
		bot.agressive = agressive;
		bot.distToFollow = 30;
		bot.distToAttack = 3;
		bot.speedAnimal = 1;
		bot.head = go;
		// The bar scales Fill to health over maximum and Back to the rest, clamped at zero. For
		// example, 75 of 300 gives 0.25 and 0.75.
		HealthIndicator bar = Make ("HealthBar", parent: go).AddComponent<HealthIndicator> ();
		bar.botc = bot;
		bar.ind = Make ("Fill", parent: bar.gameObject).transform;
		bar.indb = Make ("Back", parent: bar.gameObject).transform;
		return go;
	}

	/// <summary>
	/// damage 10 is what one ally hit takes from a fox or the wizard in HerdTests.
	/// </summary>
	static GameObject Deer (string name, Vector3 at) {
		GameObject go = Make (name, tag: "neutral", at: at);
		go.AddComponent<SphereCollider> ();
		go.AddComponent<Rigidbody> ();
		allyScript deer = go.AddComponent<allyScript> ();
		deer.anim = go.AddComponent<Animation> ();
		deer.stayAnims = new string[] { "idle1", "idle2" };
		deer.turnSpeed = 30;
		deer.damage = 10;
		deer.plane = Make ("Plane", parent: go);
		return go;
	}
}
