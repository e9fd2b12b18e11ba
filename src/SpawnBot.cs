using UnityEngine;

/// <summary>
/// One spawn point; SpawnBotInit decides what it creates.
/// </summary>
public class SpawnBot : MonoBehaviour {
	public bool isItFoxSpawner;
	public bool isSpawnerInVillage;
	public bool spawnHorsesInVillage;
	public GameObject[] bots;

	/// <summary>
	/// The clone's name keeps botName, which BotController reads its type from.
	/// </summary>
	public void CreateBot (string botName, float height) {
		foreach (GameObject bot in bots) {
			if (bot.name == botName)
				Instantiate (bot, transform.position + Vector3.up * height, transform.rotation);
		}
	}
}
