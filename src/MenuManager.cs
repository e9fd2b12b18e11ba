/*
 * Menu-scene controller that reads level progress from PlayerPrefs, marks level buttons as
 * completed or opened, and launches the game scene in level or survival mode by writing
 * LevelCurrent and GAMEMODE for GameManager to read on load. Start picks the mode screen or the
 * level list from the "lvls" flag and then clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
	[System.Serializable]
	public struct PlayerData
	{
		public int LevelCurrent;
		public int LevelEnded;
		public int LevelMax;
		public int GAMEMODE;
	}

	public GameObject textLoading;
	public GameObject not;
	public GameObject modes;
	public GameObject lvls;
	public Sprite completed;
	public Sprite opened;
	public Image[] level_buttons;
	public PlayerData playerInfo;

	private void SavePlayerData()
	{
		PlayerPrefs.SetInt("LevelCurrent", playerInfo.LevelCurrent);
		PlayerPrefs.SetInt("LevelEnded", playerInfo.LevelEnded);
		PlayerPrefs.SetInt("GAMEMODE", playerInfo.GAMEMODE);
	}

	public void LoadLevel(int levelID)
	{
		// A level is playable only if it is at most one past the last ended level and no higher
		// than LevelMax; e.g. LevelEnded 4 allows levels 1 to 5, and other IDs are ignored without
		// feedback.
		if (levelID <= playerInfo.LevelEnded+1 && levelID <= playerInfo.LevelMax)
		{
			PlayerPrefs.SetInt("lvls", 0);
			playerInfo.GAMEMODE = 0;
			playerInfo.LevelCurrent = levelID;
			SavePlayerData();
			textLoading.SetActive(true);
			Debug.Log("Level " + levelID + " loaded");
			Application.LoadLevel("game");
		}		
	}

	public void LoadSurvival()
	{
		// Survival runs with LevelCurrent 0 and GAMEMODE 1.
		playerInfo.LevelCurrent = 0;
		Debug.Log("SURVIVAL MODE ACTIVATED");
		playerInfo.GAMEMODE = 1;
		SavePlayerData();
		textLoading.SetActive(true);
        Application.LoadLevel("game");
    }

	void Start()
	{
		Instantiate(not);
		LoadPlayerData();
		int lvls = PlayerPrefs.GetInt("lvls", 0);
		if (lvls == 0)
		{
			modes.SetActive(true);
			this.lvls.SetActive(false);
		}
		else
		{
			modes.SetActive(false);
			this.lvls.SetActive(true);
		}
		// Clearing the flag makes the next menu load open the mode screen unless LoadMenu sets it
		// again.
		PlayerPrefs.SetInt("lvls", 0);
	}

	void LoadPlayerData()
	{
		// LevelCurrent defaults to 1 here, while GameManager reads the same key with a default of
		// 0.
		playerInfo.LevelCurrent = PlayerPrefs.GetInt("LevelCurrent", 1);
		if (PlayerPrefs.HasKey("LevelEnded"))
			playerInfo.LevelEnded = PlayerPrefs.GetInt("LevelEnded");
		if (PlayerPrefs.HasKey("GAMEMODE"))
			playerInfo.GAMEMODE = PlayerPrefs.GetInt("GAMEMODE");

		// Buttons before the current level get the completed sprite; e.g. LevelCurrent 4 marks
		// buttons 0 to 2 completed and button 3 opened.
		for (int i = 0; i < playerInfo.LevelCurrent-1; i++)
		{
			level_buttons[i].sprite = completed;
		}
		if (playerInfo.LevelCurrent > 0 && playerInfo.LevelCurrent <= level_buttons.Length)
			level_buttons[playerInfo.LevelCurrent-1].sprite = opened;
	}

    public void OpenGameURL(string sURL)
    {
        Application.OpenURL(sURL);
    }

	/// <summary>
	/// Available as CLEAR in the inspector's context menu; deletes every PlayerPrefs key, including
	/// tutorial and upgrade data.
	/// </summary>
	[ContextMenu ("CLEAR")]
	public void ResetPlayerData()
	{
		PlayerPrefs.DeleteAll ();
	}
}
