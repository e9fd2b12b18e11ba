/*
 * Debug button handlers that change GameManager and PlayerController state directly: raising level
 * and gold, teleporting the player to named village objects, forcing wins, refilling stats, or
 * deleting all saved prefs.
 */
using UnityEngine;

public class TestUI : MonoBehaviour {
	public  void GetMaxLevel()
	{
		GameManager gm = GameObject.FindObjectOfType<GameManager>();
		// These values stay in memory only until something calls SavePlayerData.
		gm.playerInfo.PLEVEL = 35;
		gm.playerInfo.childAmount = 3;
		gm.playerInfo.allyAmount = 3;
	}

	public  void GetGold()
	{
		GameManager gm = GameObject.FindObjectOfType<GameManager>();
		gm.playerInfo.xpCurrency = 100000;
	}

	public  void GoToNorth()
	{
		Transform player = GameObject.Find("Player").transform;
		player.position = GameObject.Find("Willages/North").transform.position;
	}

	public  void GoToEast()
	{
		Transform player = GameObject.Find("Player").transform;
		player.position = GameObject.Find("Willages/East").transform.position;
	}

	public  void GoToSouth()
	{
		Transform player = GameObject.Find("Player").transform;
		player.position = GameObject.Find("Willages/South").transform.position;
	}

	public  void Win()
	{
		PlayerController pc = GameObject.FindObjectOfType<PlayerController>();
		pc.WINWIN();
	}

	public  void Reset()
	{
		PlayerPrefs.DeleteAll();
        Application.LoadLevel("menu");
	}
	
    /// <summary>
    /// Win saves progress before the menu loads, so the completed level is kept.
    /// </summary>
    public void WinLevel()
    {
        GameManager.Instance.Win();
        Application.LoadLevel("menu");
    }

    public void WinAllLevels()
    {
        // Presetting LevelCurrent to 15 makes Win award 1500 XP and leave LevelCurrent at 15,
        // since Win does not advance past 15.
        GameManager.Instance.playerInfo.LevelEnded = 15;
        GameManager.Instance.playerInfo.LevelCurrent = 15;
        GameManager.Instance.Win();
        Application.LoadLevel("menu");
    }

	public void RefillStats(){
		// Sets each current stat to its maximum, as at level start in GameManager.LoadPlayerData.
		PlayerController.Instance.foodCurrent = PlayerController.Instance.foodMax;
		PlayerController.Instance.waterCurrent = PlayerController.Instance.waterMax;
		PlayerController.Instance.energyCurrent = PlayerController.Instance.energyMax;
		PlayerController.Instance.healthCurrent = PlayerController.Instance.healthMax;
	}
}
