/*
 * Calls the player's win when an object named "trforward" enters this trigger on the matching
 * level.
 */
using UnityEngine;

public class ItemHasBeenFound : MonoBehaviour {
	public int levelNumber;

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.name == "trforward")
			if (GameManager.Instance.playerInfo.LevelCurrent == levelNumber)
				PlayerController.Instance.WINWIN();
	}
}
