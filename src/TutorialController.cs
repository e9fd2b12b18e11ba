using UnityEngine;

public class TutorialController : MonoBehaviour {
	/// <summary>
	/// Scenes.Game makes this object inactive, so nothing on it runs until Show activates it.
	/// </summary>
	public void Show () {
		gameObject.SetActive (true);
	}
}
