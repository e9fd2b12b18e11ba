/// <summary>
/// The mission table, by mission id: kills needed and reward.
/// </summary>
public static class StaticData {
	public static int[] missionKills;
	public static int[] missionReward;

	public static void Init () {
		if (missionKills != null)
			return;
		missionKills = new int[] { 0, 5, 10 };
		missionReward = new int[] { 0, 100, 200 };
	}
}
