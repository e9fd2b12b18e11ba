/*
 * Keeps a level's bot at its start position unless the player is within 100 units, moves the task
 * marker onto the target each frame, and calls the player's win once the bot's health reaches
 * zero.
 */
using UnityEngine;

public class ConfineBot : MonoBehaviour {
	public int levelNumber;
	Vector3 initialPosition;
	public TaskAuxScript task;
	public Transform target;
	BotController bot;

	void Start () {
		if (GameManager.Instance.playerInfo.LevelCurrent != levelNumber)
			Destroy(gameObject);

		bot = gameObject.GetComponent<BotController>();
		initialPosition = gameObject.transform.position;
	}

	void Update () {
		if (!PlayerIsNear(100))
			gameObject.transform.position = initialPosition;

		task.gameObject.transform.position = target.position;

		// Setting bot to null after the win call means the win is triggered once rather than every
		// frame.
		if (bot != null && bot.healthCurrent <= 0){
			bot = null;
			PlayerController.Instance.WINWIN();
		}
	}
	
	bool PlayerIsNear(float radius){
		if (Vector3.Distance(transform.position, PlayerController.Instance.player.transform.position) < radius)
			return true;
		else
			return false;
	}
}
