using UnityEngine;

/// <summary>
/// Holds the mission a giver handed out; every death adds to killCurrent, and reaching the
/// mission's kills pays its reward.
/// </summary>
public class MissionManager : MonoBehaviour {
	public int killCurrent;
	int mission;
	int killNeed;

	public void GetMission (int id, string giver) {
		mission = id;
		killCurrent = 0;
		killNeed = StaticData.missionKills [id];
		Debug.Log (giver + ": mission " + id + ", kill " + killNeed);
	}

	void Update () {
		if (mission != 0 && killCurrent >= killNeed) {
			GameManager.Instance.playerInfo.XP += StaticData.missionReward [mission];
			GameManager.Instance.playerInfo.xpCurrency += StaticData.missionReward [mission];
			Sounder.Instance.Play ("event");
			mission = 0;
		}
	}
}
