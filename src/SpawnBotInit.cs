/*
 * Round-robin spawn manager that each frame checks step child SpawnBot points in turn, advancing a
 * shared cursor x, and for each point within range of the player rolls a random number that picks
 * which bot, if any, to create. Spawn positions are cached in Start, so moving a spawner
 * afterwards does not change its range check.
 */
using UnityEngine;

public class SpawnBotInit : MonoBehaviour {
	/// <summary>
	/// Compared against squared distance, so it is the square of the spawn radius; e.g. 2500 for 50
	/// units.
	/// </summary>
	public float dist;
	public int step;

	public SpawnBot[] spawns;

	Vector3[] vspawns;
	GameObject[] gospawns;
	Transform playertr;

	float d;
	float timer;
	float t;
	int x;
	int n;

	int rnd;

	// Use this for initialization
	void Start () {
		playertr = GameObject.Find ("Player").transform;
		spawns = GetComponentsInChildren <SpawnBot>();

		// n is the last valid index, used to wrap the cursor.
		n = spawns.Length-1;

		vspawns = new Vector3[spawns.Length];
		for (int i=0; i< spawns.Length; i++)
			vspawns[i] = spawns[i].transform.position;

		gospawns = new GameObject[spawns.Length];
		for (int i=0; i< spawns.Length; i++)
			gospawns[i] = spawns[i].gameObject;
	}

	/// <summary>
	/// Reads the roll from rnd and the spawner from spawns[x], which Update sets to the same values
	/// it passes in. Fox spawners create something for 18 of the 279 possible rolls, regular
	/// spawners for 14, and village spawners for 7 (villagers) plus 5 more when horses are enabled.
	/// </summary>
	void CreateBot(SpawnBot spawn, int randomNumber){

		// for Fox village
		if (spawn.isItFoxSpawner) {

			if (rnd == 5)
				spawns[x].CreateBot ("BotBear", 0.4f);
			else if (rnd == 6)
				spawns[x].CreateBot ("BotWolf", 0.4f);
			else if (rnd > 24 && rnd < 36)
				spawns[x].CreateBot ("BotFox", 0.4f);
			else if (rnd == 13)
				spawns[x].CreateBot ("BotBoar", 0.4f);
			else if (rnd == 15)
				spawns[x].CreateBot ("BotHorse", 0.4f);
			else if (rnd > 18 && rnd < 23)
				spawns[x].CreateBot ("FOOD1Grass", 0.4f);
			
			return;
		}


		// If regular spawner
		if (!spawn.isSpawnerInVillage) {
			if (rnd == 5 || rnd == 6)
				spawns[x].CreateBot ("BotBear", 0.4f);
			else if (rnd == 7 || rnd == 8)
				spawns[x].CreateBot ("BotWolf", 0.4f);
			else if (rnd == 11 || rnd == 12)
				spawns[x].CreateBot ("BotFox", 0.4f);
			else if (rnd == 13 || rnd == 14)
				spawns[x].CreateBot ("BotBoar", 0.4f);
			else if (rnd == 15 || rnd == 16)
				spawns[x].CreateBot ("BotHorse", 0.4f);
			else if (rnd > 18 && rnd < 23)
				spawns[x].CreateBot ("FOOD1Grass", 0.4f);
			
			return;
		}

		// For Villagers

		// Simple villagers
		if (rnd > 17 && rnd < 25)
			spawns[x].CreateBot ("BotMan", 0.4f);
		// Horse
		else if (spawn.spawnHorsesInVillage && rnd > 26 && rnd < 32) 
			spawns[x].CreateBot ("BotHorse", 0.4f);
	}
	
	// Update is called once per frame
	void Update () {
		// Visits step spawners per frame, wrapping x to 0 after index n.
		for (int j=0; j<step; j++){
			x++;
			if (x > n){
			x = 0;}

			d = (vspawns[x] - playertr.position).sqrMagnitude;

			if (d < dist){
				// The integer overload excludes the maximum, so rnd ranges from 1 to 279.
				rnd = Random.Range(1,280);
				CreateBot(spawns[x], rnd);
			}
		}
	}
}
