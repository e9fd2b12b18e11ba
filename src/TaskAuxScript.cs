using UnityEngine;

/// <summary>
/// The task zone: correct_zone is true while the player's "trforward" part is inside its trigger.
/// </summary>
public class TaskAuxScript : MonoBehaviour {
	public bool correct_zone;

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.name == "trforward")
			correct_zone = true;
	}

	void OnTriggerExit (Collider other) {
		if (other.gameObject.name == "trforward")
			correct_zone = false;
	}
}
