using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the herd and children counts that neutralToAlly has just raised.
/// </summary>
public class StatisticBox : MonoBehaviour {
	public Text herdText;
	public Text breedText;

	public void AddToHerd () {
		herdText.text = GameManager.Instance.playerInfo.MyAlly.ToString ();
	}

	public void AddToBreed () {
		breedText.text = GameManager.Instance.playerInfo.MyChildren.ToString ();
	}
}
