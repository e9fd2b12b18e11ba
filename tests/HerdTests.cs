/*
 * Tests of the player's herd, all driven by SendMessage calls to the player's OnTriggerEnter and
 * by neutralToAlly.GetOverHere. They cover recruiting a neutral deer, breeding with an ally,
 * taking a mission from the Giver, and allies following and fighting. Each one checks tags,
 * allyScript flags, PlayerInfo counters and the button, text and fade objects.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HerdTests {
	/// <summary>
	/// Herd fetches the player's neutralToAlly again on each call.
	/// </summary>
	static neutralToAlly Herd () {
		return GameManager.Instance.PL.GetComponent<neutralToAlly> ();
	}

	/// <summary>
	/// Enter passes the object's own Collider to the player's trigger.
	/// </summary>
	static void Enter (GameObject other) {
		GameManager.Instance.PL.SendMessage ("OnTriggerEnter", other.GetComponent<Collider> ());
	}

	[Fact]
	public void RecruitingMakesANeutralDeerAnAllyAndCountsIt () {
		GameManager gm = Start.Game (1);
		// One recruit available: the deer's button shows "herd", and GetOverHere turns the deer
		// into an ally. That uses the recruit, counts MyAlly 1 and hides the button.
		gm.playerInfo.allyAmount = 1;
		GameObject deer = GameObject.Find ("Deer");
		Enter (deer);
		Assert.True (Herd ().btnGetAlly.activeSelf);
		Assert.Equal ("herd", Herd ().btnGetAlly.GetComponent<Image> ().sprite.name);
		Herd ().GetOverHere ();
		Assert.Equal ("ally", deer.tag);
		Assert.True (deer.GetComponent<allyScript> ().isAlly);
		Assert.Equal (1, gm.playerInfo.MyAlly);
		Assert.Equal (0, gm.playerInfo.allyAmount);
		Assert.Equal ("1", Herd ().box.herdText.text);
		Assert.False (Herd ().btnGetAlly.activeSelf);

		// With no recruits left, a neutral DeerChild shows the level hint containing "5 level"
		// instead of the button.
		Enter (GameObject.Find ("DeerChild"));
		Assert.False (Herd ().btnGetAlly.activeSelf);
		Assert.True (Herd ().textLvl.activeSelf);
		Assert.Contains ("5 level", Herd ().textLvl.GetComponent<Text> ().text);
	}

	[Fact]
	public void BreedingSpawnsAnAllyChildBesideThePartnerOnce () {
		GameManager gm = Start.Game (1);
		gm.playerInfo.childAmount = 1;
		GameObject partner = GameObject.Find ("Deer");
		partner.tag = "ally";
		partner.GetComponent<allyScript> ().isAlly = true;
		Enter (partner);
		// With one child available, an ally partner shows "baby". The child is cloned at partner +
		// (2, 0, 2) as an ally marked iAmYourChild, and the breed text reads "1".
		Assert.Equal ("baby", Herd ().btnGetAlly.GetComponent<Image> ().sprite.name);
		Herd ().GetOverHere ();
		GameObject child = GameObject.Find ("DeerChild(Clone)");
		Assert.Equal ("ally", child.tag);
		Assert.True (child.GetComponent<allyScript> ().isAlly);
		Assert.True (child.GetComponent<allyScript> ().iAmYourChild);
		Assert.Equal (partner.transform.position.x + 2, child.transform.position.x);
		Assert.Equal (partner.transform.position.z + 2, child.transform.position.z);
		Assert.Equal (1, gm.playerInfo.MyChildren);
		Assert.Equal (0, gm.playerInfo.childAmount);
		Assert.Equal ("1", Herd ().box.breedText.text);
		Assert.True (partner.GetComponent<allyScript> ().iFuckedWithYou);
		// The clone is changed, not its template: hChild stays neutral, not an ally, with its
		// sphere collider off.
		GameObject template = Herd ().hChild;
		Assert.Equal ("neutral", template.tag);
		Assert.False (template.GetComponent<allyScript> ().isAlly);
		Assert.False (template.GetComponent<SphereCollider> ().enabled);
		Assert.True (Herd ().fadeToSex.GetComponent<Image> ().enabled);
		// The fade image must stay on at 1.9 and be off by 2.1.
		Host.Frame (1.9f);
		Assert.True (Herd ().fadeToSex.GetComponent<Image> ().enabled);
		Host.Frame (0.2f);
		Assert.False (Herd ().fadeToSex.GetComponent<Image> ().enabled);

		// The same partner cannot breed twice, and the child itself shows no hint. Another ally
		// DeerChild shows "Get 10 level to breed".
		Herd ().GetOverHere ();
		Assert.Equal (1, gm.playerInfo.MyChildren);
		Enter (child);
		Assert.False (Herd ().textLvl.activeSelf);
		GameObject other = GameObject.Find ("DeerChild");
		other.tag = "ally";
		Enter (other);
		Assert.Equal ("Get 10 level to breed", Herd ().textLvl.GetComponent<Text> ().text);
	}

	[Fact]
	public void GiverHandsOutAMissionPaidOnceWhenItsKillsAreMade () {
		GameManager gm = Start.Game (1);
		Enter (GameObject.Find ("Giver"));
		Assert.True (Herd ().btnGetAlly.activeSelf);
		string log = Start.Output (Herd ().GetOverHere);
		// The Giver picks mission 1 or 2, and the log names it. Mission n asks for 5n kills and
		// pays 100n XP.
		int mission = log.Contains ("mission 1, kill 5") ? 1 : 2;
		Assert.Contains ("susla: mission " + mission + ", kill " + mission * 5, log);
		MissionManager missions = gm.GetComponent<MissionManager> ();
		// One kill short pays nothing. The last kill pays exactly once over three frames.
		missions.killCurrent = mission * 5 - 1;
		Start.Frames (2);
		Assert.Equal (0, gm.playerInfo.XP);
		missions.killCurrent++;
		Start.Frames (3);
		Assert.Equal (mission * 100, gm.playerInfo.XP);
		Assert.Equal (mission * 100, gm.playerInfo.xpCurrency);
	}

	[Fact]
	public void AlliesFollowThePlayerAndFightAggressiveAnimalsAndWizards () {
		GameManager gm = Start.Game (1);
		allyScript deer = GameObject.Find ("Deer").GetComponent<allyScript> ();
		// While neutral, the deer only walks or idles and keeps its plane shown. As an ally it
		// follows the player toward -z, walking, with the plane hidden.
		Start.Frames (10);
		Assert.True (deer.anim.IsPlaying ("walk") || deer.anim.IsPlaying ("idle1") || deer.anim.IsPlaying ("idle2"));
		Assert.True (deer.plane.activeSelf);
		deer.isAlly = true;
		gm.PL.transform.position = new Vector3 (5, 0, -25);
		Start.Frames (10);
		Assert.True (deer.transform.position.z < 5);
		Assert.True (deer.anim.IsPlaying ("walk"));
		Assert.False (deer.plane.activeSelf);

		gm.PL.transform.position = deer.transform.position + new Vector3 (0, 0, -10);
		BotController fox = Start.Animal ("BotFox", deer.transform.position + new Vector3 (0, 0.4f, 3));
		// OnTriggerStay with an adjacent fox makes the ally attack, capped at 3000 frames. The
		// first hit leaves the fox at 50, during hornAttack1.
		deer.gameObject.SendMessage ("OnTriggerStay", fox.GetComponent<Collider> ());
		for (int i = 0; i < 3000 && fox.healthCurrent == fox.healthMax; i++)
			Start.Frames (1);
		Assert.Equal (50, fox.healthCurrent);
		Assert.True (deer.anim.IsPlaying ("hornAttack1"));

		// After OnTriggerExit, 300 frames bring no further damage.
		deer.gameObject.SendMessage ("OnTriggerExit", fox.GetComponent<Collider> ());
		Start.Frames (300);
		Assert.Equal (50, fox.healthCurrent);

		Wizard wizard = Object.FindObjectOfType<Wizard> ();
		wizard.transform.position = deer.transform.position + new Vector3 (3, 0, 0);
		deer.gameObject.SendMessage ("OnTriggerStay", wizard.GetComponent<Collider> ());
		// A wizard in reach takes one hit, from 200 down to 190.
		for (int i = 0; i < 3000 && wizard.Health == 200; i++)
			Start.Frames (1);
		Assert.Equal (190, wizard.Health);
	}
}
