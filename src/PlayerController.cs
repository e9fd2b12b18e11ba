using UnityEngine;

/// <summary>
/// The player's stats and mission counters. Moves the player by the joystick, levels up when the
/// XP bar fills, and loses when health runs out.
/// </summary>
public class PlayerController : MonoBehaviour {
	public static PlayerController Instance;
	public GameObject player;
	public Animation anim;
	public TaskAuxScript task_aux;
	public float moveSpeed;
	public float turnSpeed;
	public float healthCurrent;
	public float healthMax;
	public float foodCurrent;
	public float foodMax;
	public float waterCurrent;
	public float waterMax;
	public float energyCurrent;
	public float energyMax;
	public int currentFox;
	public int currentBoar;
	public int currentStag;
	public int currentWofs;
	public int currentBear;
	public int currentHorse;
	public int currentSnake;
	public int currentRat;
	public int currentRabbit;
	public int currentChicken;
	public int currentGoat;
	public int currentMan;
	public int currentChild;
	public int currentHair;

	void Awake () {
		Instance = this;
	}

	void Update () {
		GameManager gm = GameManager.Instance;
		if (gm.gameState != GameManager.GameState.Play)
			return;

		// The joystick's x turns the player, its y moves it along its forward.
		Vector2 joy = gm.JoyPos;
		player.transform.rotation = Quaternion.Euler (0, player.transform.rotation.eulerAngles.y + joy.x * turnSpeed * Time.deltaTime, 0);
		player.transform.position += player.transform.forward * joy.y * moveSpeed * Time.deltaTime;
		if (joy.x != 0 || joy.y != 0)
			anim.Play ("run");
		else
			anim.Play ("idle1");

		// The XP bar is full at 200 + PLEVEL*200; new recruits and children come at the levels
		// the hints in neutralToAlly name.
		int xpToLevel = 200 + gm.playerInfo.PLEVEL * 200;
		if (gm.playerInfo.XP >= xpToLevel) {
			gm.playerInfo.XP -= xpToLevel;
			gm.playerInfo.PLEVEL++;
			int level = gm.playerInfo.PLEVEL;
			if (level == 5 || level == 15 || level == 25 || level == 30 || level == 35 || level == 50)
				gm.playerInfo.allyAmount++;
			if (level == 10 || level == 20)
				gm.playerInfo.childAmount++;
		}

		// Lose leaves the Play state, so it is called once.
		if (healthCurrent <= 0)
			gm.Lose ();
	}

	public void SoundPlay (string clipName) {
		Sounder.Instance.Play (clipName);
	}

	public void WINWIN () {
		GameManager.Instance.Win ();
	}
}
