// Stand-ins for the ad service and the store, which are not on these machines: no ad is shown
// and no bonus is ever paid.
using UnityEngine;

public class GMHZ_Show
{
	public static readonly GMHZ_Show Instance = new GMHZ_Show ();

	public void ShowNow ()
	{
		Debug.Log ("No ad service here: no ad shown");
	}
}

/// <summary>
/// The store's bonus for players who bought the game. It answers as the store would for a player
/// who bought nothing: no bonus is paid.
/// </summary>
public class IfYouBuyItIGiveYouMoney : MonoBehaviour
{
	public void getMoney ()
	{
		Debug.Log ("Store: nothing was bought, no bonus paid");
	}
}
