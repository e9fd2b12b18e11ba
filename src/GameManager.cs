/*
 * Scene-wide singleton that loads saved progress from PlayerPrefs, refreshes the currency text, XP
 * bar and joystick vector each frame, and switches game state by setting Time.timeScale. The win,
 * lose, restart and next-level paths each call GMHZ_Show.Instance.ShowNow first; Win awards XP,
 * advances the level and saves before showing the win screen. LoadPlayerData also sizes the
 * PlayerController stats on the same object from saved upgrade levels and pauses the game for the
 * tutorial on first play. Instance is assigned in Awake, so scripts reading it in Start or Update
 * see this object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class GameManager : MonoBehaviour
{
	public enum GameState
	{
		Play,
		Pause,
		Win,
		Lose
	}

	[System.Serializable]
	public struct PlayerData
	{
		public int XP;
		public int PLEVEL;
		public int PHEALTH;
		public int PENERGY;
		public int PFOOD;
		public int PWATER;
		public int MyAlly;
		public int MyChildren;
		public int allyAmount;
		public int childAmount;
		public int xpCurrency;
		public int LevelCurrent;
		public int LevelEnded;
		public int GameMode;
	}

	public static GameManager Instance;
	/// <summary>
	/// Holds 0 until SaveTutor stores 1; a zero value makes LoadPlayerData show the tutorial and
	/// pause.
	/// </summary>
	int tutor;
	public GameObject screenGame;
	public GameObject screenPause;
	public GameObject screenWin;
	public GameObject screenLose;
	public Text win_gold;
	public GameState gameState;
	public GameObject PL;
	public string gameURL;
	public Vector2 JoyPos;
	public PlayerData playerInfo;
	public Text CurrencyText;
	public Image xpBar;
	public TutorialController totObj;
	/// <summary>
	/// Set when a scene load starts so repeated restart or next-level calls return before loading
	/// again.
	/// </summary>
	bool loading;
	
	static bool show_banner = true;

	/// <summary>
	/// ChangeState("Play") runs before LoadPlayerData so that the tutorial's Pause in
	/// LoadPlayerData is the state that remains.
	/// </summary>
	void Awake()
	{
		StaticData.Init();
		Instance = this;
		ChangeState("Play");
		LoadPlayerData();
	}

	public void SetJoy (Vector2 v)
	{
		JoyPos = v;
	}

	void Update()
	{
		CurrencyText.text = playerInfo.xpCurrency.ToString();
		// The bar fills against 200 plus 200 per player level; e.g. PLEVEL 1 with XP 100 gives 100
		// / 400 = 0.25.
		xpBar.fillAmount = (float)playerInfo.XP / (200 + playerInfo.PLEVEL*200);
		Vector2 v = new Vector2(CrossPlatformInputManager.GetAxis("Horizontal"), CrossPlatformInputManager.GetAxis("Vertical"));
		SetJoy(v);
	}

	/// <summary>
	/// Every state other than Play freezes time with timeScale 0; an unknown string only logs a
	/// warning and leaves gameState unchanged.
	/// </summary>
	public void ChangeState(string state)
	{
		switch (state)
		{
			case "Play":
				gameState = GameState.Play;
				Time.timeScale = 1;
				break;
			case "Pause":
				gameState = GameState.Pause;
				Time.timeScale = 0;
				break;
			case "Win":
				gameState = GameState.Win;
				Time.timeScale = 0;
				break;
			case "Lose":
				gameState = GameState.Lose;
				Time.timeScale = 0;
				break;
			default:
				Debug.LogWarning("STATE NOT FOUND!");
				break;
		}
	}

	/// <summary>
	/// The "lvls" flag tells MenuManager.Start to open the level list (1) or the mode screen (0);
	/// timeScale is reset because paused, won or lost states leave it at 0.
	/// </summary>
	public void LoadMenu(int lvls)
	{
		if (lvls == 0)
		{
			PlayerPrefs.SetInt("lvls", 0);
			SavePlayerData();
			Time.timeScale = 1;
			Application.LoadLevel("menu");
		}
		else
		{
			PlayerPrefs.SetInt("lvls", 1);
			SavePlayerData();
			Time.timeScale = 1;
            Application.LoadLevel("menu");
		}	
	}

	public void LevelRestart()
	{
		// ShowNow runs before the loading check, so it is called on every press even while a load
		// is already pending.
		GMHZ_Show.Instance.ShowNow ();
		if (loading)
			return;

		SavePlayerData();
		loading = true;
		Time.timeScale = 1;
        Application.LoadLevel("game");
	}

	public void LevelNext()
	{
		// Loads the same game scene as LevelRestart; which level plays comes from the saved
		// LevelCurrent.
		GMHZ_Show.Instance.ShowNow ();
		if (loading)
			return;

		SavePlayerData();
		Time.timeScale = 1;
		loading = true;
		Application.LoadLevel("game");
	}

	public void Win()
	{
		GMHZ_Show.Instance.ShowNow ();
		playerInfo.LevelEnded = playerInfo.LevelCurrent;
		// The reward is 100 per level number; e.g. finishing level 3 adds 300 to both xpCurrency
		// and XP.
		int XP = playerInfo.LevelEnded * 100;
		win_gold.text = XP.ToString ();
		playerInfo.xpCurrency += XP;
		playerInfo.XP += XP;
		Sounder.Instance.Play("event");
		Sounder.Instance.Play("get_goins");

		// LevelCurrent stops advancing at 15, so winning level 15 replays level 15.
		if (playerInfo.LevelCurrent != 15)
			playerInfo.LevelCurrent++;
		SavePlayerData();

		gameState = GameState.Win;
		Time.timeScale = 0;
		screenGame.SetActive(false);
		screenWin.SetActive(true);
	}

	public void Lose()
	{		
		GMHZ_Show.Instance.ShowNow ();
		gameState = GameState.Lose;
		Time.timeScale = 0;
		Debug.Log("Lose");
		screenGame.SetActive(false);
		screenLose.SetActive(true);
		Sounder.Instance.Play("event");
	}

	public void LoadPlayerData()
	{
		// Missing keys read as 0 except PLEVEL, which defaults to 1; LevelEnded and GameMode keep
		// their previous values when their keys are absent.
		playerInfo.LevelCurrent = PlayerPrefs.GetInt("LevelCurrent");
		if (PlayerPrefs.HasKey("LevelEnded"))
			playerInfo.LevelEnded = PlayerPrefs.GetInt("LevelEnded");
		if (PlayerPrefs.HasKey("GAMEMODE"))
			playerInfo.GameMode = PlayerPrefs.GetInt("GAMEMODE");
		playerInfo.XP = PlayerPrefs.GetInt ("XP");
		playerInfo.allyAmount = PlayerPrefs.GetInt ("allyAmount");
		playerInfo.childAmount = PlayerPrefs.GetInt ("childAmount");
		playerInfo.MyAlly = PlayerPrefs.GetInt ("MyAlly");
		playerInfo.MyChildren = PlayerPrefs.GetInt ("MyChildren");
		playerInfo.PLEVEL = PlayerPrefs.GetInt ("PLEVEL", 1);
		playerInfo.xpCurrency = PlayerPrefs.GetInt("xpCurrency");
		playerInfo.PENERGY = PlayerPrefs.GetInt("agilityLvl", 0);
		playerInfo.PWATER = PlayerPrefs.GetInt("waterLvl", 0);
		playerInfo.PHEALTH = PlayerPrefs.GetInt("healthLvl", 0);
		playerInfo.PFOOD = PlayerPrefs.GetInt("foodLvl", 0);
		tutor = PlayerPrefs.GetInt ("tutor", 0);

		// Needs a PlayerController on this same GameObject. Each maximum is 100 plus 100 per
		// upgrade level, e.g. healthLvl 2 gives 300, and every current value starts full.
		PlayerController pl = gameObject.GetComponent<PlayerController>();
		pl.healthMax     = 100 + 100 * PlayerPrefs.GetInt("healthLvl");
		pl.healthCurrent = pl.healthMax;
		pl.foodMax       = 100 + 100 * PlayerPrefs.GetInt("foodLvl");
		pl.foodCurrent   = pl.foodMax;
		pl.waterMax      = 100 + 100 * PlayerPrefs.GetInt("waterLvl");
		pl.waterCurrent  = pl.waterMax;
		pl.energyMax     = 100 + 100 * PlayerPrefs.GetInt("agilityLvl");
		pl.energyCurrent = pl.energyMax;

		if (tutor == 0){
			totObj.Show();
			ChangeState("Pause");	
		}
	}

	/// <summary>
	/// Marks the tutorial as seen and calls PlayerPrefs.Save to flush it to storage, which
	/// SavePlayerData does not do.
	/// </summary>
	public void SaveTutor(){
		PlayerPrefs.SetInt ("tutor", 1);

		// Bonus for old players
		int m = PlayerPrefs.GetInt("money", 0);
		// The bonus is granted only when the stored "money" value is 0 or absent and the component
		// is enabled.
		if (m == 0 && gameObject.GetComponent<IfYouBuyItIGiveYouMoney>().enabled)
			gameObject.GetComponent<IfYouBuyItIGiveYouMoney>().getMoney();

		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Writes stats under the same keys LoadPlayerData reads, with PENERGY stored as "agilityLvl";
	/// GameMode and tutor are not written here.
	/// </summary>
	public void SavePlayerData()
	{
		PlayerPrefs.SetInt("LevelCurrent", playerInfo.LevelCurrent);
		PlayerPrefs.SetInt("LevelEnded", playerInfo.LevelEnded);
		PlayerPrefs.SetInt("MyChildren", playerInfo.MyChildren);
		PlayerPrefs.SetInt("MyAlly", playerInfo.MyAlly);
		PlayerPrefs.SetInt("allyAmount", playerInfo.allyAmount);
		PlayerPrefs.SetInt("childAmount", playerInfo.childAmount);
		PlayerPrefs.SetInt("XP", playerInfo.XP);
		PlayerPrefs.SetInt("PLEVEL", playerInfo.PLEVEL);
		PlayerPrefs.SetInt("foodLvl", playerInfo.PFOOD);
		PlayerPrefs.SetInt("waterLvl", playerInfo.PWATER);
		PlayerPrefs.SetInt("agilityLvl", playerInfo.PENERGY);
		PlayerPrefs.SetInt("healthLvl", playerInfo.PHEALTH);
		PlayerPrefs.SetInt("xpCurrency", playerInfo.xpCurrency);
	}

	public void OpenGameURL(string sURL)
	{
		Application.OpenURL(sURL);
	}

}
