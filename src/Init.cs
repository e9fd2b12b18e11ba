/*
 * On Awake, creates one instance of each prefab in prefs, in array order.
 */
using UnityEngine;

public class Init : MonoBehaviour {
	public GameObject[] prefs;
	void Awake(){
		foreach (var p in prefs) {
			Instantiate(p);
		}
	}
}
