/*
 * Drives one deer. A wild deer switches at random between wandering near its spawn point and
 * standing with idle clips. Once isAlly is set, it hides plane, follows the object named Player
 * and fights a target stored by the trigger callbacks. The target is kept only while it is an
 * aggressive, living BotController or Wizard; otherwise the deer drops it and goes back to the
 * player.
 */
using UnityEngine;

public class allyScript : MonoBehaviour {
	public bool isAlly;
	public bool needFight;
	public int lvlNeed;
	public float turnSpeed;
	/// <summary>
	/// When changeStand is true the deer walks. changeRot picks the turn direction, and
	/// changeWalkRot decides whether the wandering deer turns at all.
	/// </summary>
	bool changeRot;
	bool changeStand;
	bool changeWalkRot;
	public Animation anim;
	GameObject pl;
	GameObject enemy;
	public float damage;
	Vector3 startPos;
	public Texture[] horseTexture;
	public SkinnedMeshRenderer mat;
	public string[] stayAnims;
	public bool iFuckedWithYou;
	public bool iAmYourChild;
	public GameObject plane;
	void Start () {
		pl = GameObject.Find ("Player");
		startPos = transform.position;
		// With int bounds, Random.Range excludes the upper bound, so standRoll is 0 or 1 and a deer
		// starts walking or standing with equal odds.
		int standRoll = Random.Range (0, 2);
		if (standRoll == 0) {
			changeStand = false;
		}
		if (standRoll == 1) {
			changeStand = true;
		}
		// A deer that starts with iAmYourChild also gets iFuckedWithYou set, and its scale is
		// reset to one.
		if (iAmYourChild) {
			iFuckedWithYou = true;
			transform.localScale = new Vector3(1,1,1);
		}
	}

	void Update () {
		if (isAlly) {
			if (plane.activeInHierarchy)
			{
				plane.SetActive(false);
			}
			// If there is no target or the player is 20 or more units away, control drops to the
			// follow branch below and enemy is kept.
			if (enemy != null && Vector3.Distance (transform.position, pl.transform.position) < 20) {
				BotController bot = enemy.GetComponent<BotController>();
				Wizard w = enemy.GetComponent<Wizard>();
				// A valid BotController is checked first; the Wizard is used only when the bot
				// check fails.
				if (bot != null && bot.agressive && bot.healthCurrent > 0)
				{
					transform.LookAt (enemy.transform);
					if (Vector3.Distance (transform.position, enemy.transform.position) > 6) {
						anim.CrossFade ("run");
						// 1.7 * 6 gives a chase speed of 10.2 units per second.
						transform.position += transform.forward * 1.7f * 6 * Time.deltaTime;
					} else {
						anim.CrossFade ("hornAttack1");
						// Each frame there is a 1 in 70 chance of a hit, so the damage rate
						// depends on frame rate: at 60 frames per second that is about 0.86 hits
						// per second.
						int hitRoll = Random.Range (0, 70);
						if (hitRoll == 0) {
							bot.healthCurrent -= damage;
						}
					}

				}
				else if (w != null && w.Agressive && w.Health > 0)
				{
					transform.LookAt(enemy.transform);
					if (Vector3.Distance(transform.position, enemy.transform.position) > 6)
					{
						anim.CrossFade("run");
						transform.position += transform.forward * 1.7f * 6 * Time.deltaTime;
					}
					else
					{
						anim.CrossFade("hornAttack1");
						int hitRoll = Random.Range(0, 70);
						if (hitRoll == 0)
						{
							w.Health -= damage;
						}
					}
				}
				else {
					anim.CrossFade("idle1");
					enemy = null;
					transform.rotation = Quaternion.LookRotation (pl.transform.position - transform.position, Vector3.up);
					if (Vector3.Distance (transform.position, pl.transform.position) > 8) {
						transform.position += transform.forward * 1.7f * 6 * Time.deltaTime;
					} else {
						if (!anim.IsPlaying ("hornAttack1") && !anim.IsPlaying ("idle1") && !anim.IsPlaying ("idle2")) {
							// A new idle clip starts only when none of hornAttack1, idle1 or idle2
							// is playing. stayAnims must not be empty.
							anim.CrossFade (stayAnims [Random.Range (0, stayAnims.Length)]);
						}
					}
				}
			} else {
				transform.rotation = Quaternion.LookRotation (pl.transform.position - transform.position, Vector3.up);
				if (Vector3.Distance (transform.position, pl.transform.position) > 8) {
					// While catching up from more than 8 units away, the deer copies the player's
					// run or walk clip.
					if (PlayerController.Instance.anim.IsPlaying ("run")){
						anim.CrossFade("run");
					}
					else{
					anim.CrossFade("walk");
					}
					transform.position += transform.forward * 1.7f * 6 * Time.deltaTime;
				} else {
					if (!anim.IsPlaying ("hornAttack1") && !anim.IsPlaying ("idle1") && !anim.IsPlaying ("idle2")) {
						anim.CrossFade (stayAnims [Random.Range (0, stayAnims.Length)]);
					}
				}
			}
		} else {
			// Values run from 0 to 200. A roll of 0 picks standing and 200 picks walking, each
			// with a 1 in 201 chance per frame, so the state usually holds for many frames.
			int standRoll = Random.Range (0, 201);
			if (standRoll == 0) {
				changeStand = false;
			}
			if (standRoll == 200) {
				changeStand = true;
			}
			if (changeStand) {				
				int sideRoll = Random.Range (0, 201);
				if (sideRoll == 0) {
					changeRot = false;
				}
				if (sideRoll == 200) {
					changeRot = true;
				}
				int turnRoll = Random.Range (0, 201);
				if (turnRoll == 0) {
					changeWalkRot = false;
				}
				if (turnRoll == 200) {
					changeWalkRot = true;
				}
				if (changeWalkRot) {
					if (changeRot) {
						transform.rotation = Quaternion.Euler (0, transform.rotation.eulerAngles.y + turnSpeed * Time.deltaTime, 0);
					} else {
						transform.rotation = Quaternion.Euler (0, transform.rotation.eulerAngles.y - turnSpeed * Time.deltaTime, 0);
					}
				}
				anim.Play ("walk");
				transform.position += transform.forward * Time.deltaTime;

				// Past 10 units from startPos the deer gets an extra turn of twice turnSpeed per
				// second in the negative direction, so it curves instead of walking straight away.
				if (Vector3.Distance (transform.position, startPos) > 10) {
					transform.rotation = Quaternion.Euler (0, transform.rotation.eulerAngles.y - turnSpeed * 2 * Time.deltaTime, 0);
				}
			} else {
				if (!anim.IsPlaying ("hornAttack1") && !anim.IsPlaying ("idle1") && !anim.IsPlaying ("idle2")) {
					anim.CrossFade (stayAnims [Random.Range (0, stayAnims.Length)]);
				}
			}
		}
	}

	void OnCollisionEnter(Collision coll){
		if (coll.gameObject.CompareTag ("ally")) {
			// Adds the reversed collision impulse as a force, which pushes this deer away from
			// other allies. It needs a Rigidbody on the object.
			GetComponent<Rigidbody>().AddForce(coll.impulse * -1);
		}
	}

	void OnTriggerStay(Collider coll){
		if (isAlly) {
			if (coll.CompareTag ("Animal")) {
				// Only the first Animal or Wizard seen becomes the target; any others are ignored
				// until it is cleared.
				if (enemy == null) {
					enemy = coll.gameObject;
				}
			} else if (coll.CompareTag ("Wizard")) {
				if (enemy == null) {
					enemy = coll.gameObject;
				}
			}
		}
	}

	void OnTriggerExit(Collider coll){
		if (isAlly) {
			// When any Animal or Wizard leaves, the target is cleared, even if it was not the
			// current one.
			if (coll.CompareTag ("Animal") || coll.CompareTag("Wizard")) {
				enemy = null;
			}
		}
	}
}
