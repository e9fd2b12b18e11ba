/*
 * Offers the player one action at a time on nearby objects. OnTriggerEnter stores a single target:
 * a neutral deer to recruit in ally, an unbred ally in allyLover, or a misGiver in misObj. It
 * clears the other two and shows btnGetAlly, or shows a level message when the needed slot count
 * is below one. OnTriggerExit clears all targets. GetOverHere acts on whichever target is set and
 * then turns this object's SphereCollider off for 0.3 seconds through timer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class neutralToAlly : MonoBehaviour {
	public Sprite herd_sprite;
	public Sprite baby_sprite;
	public GameObject btnGetAlly;
	GameObject ally;
	GameObject allyLover;
	float timer;
	GameObject misObj;
	public GameObject plGm;
	public GameObject hChild;
	public FadeRed fadeToSex;
	public GameObject textLvl;
	public Transform parent;
	public StatisticBox box;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// While timer counts down, the collider is switched off every frame; it is turned back on
		// once the timer reaches zero.
		if (timer > 0) {
						timer -= Time.deltaTime;
						GetComponent<SphereCollider>().enabled = false;
				} else {
					if(!GetComponent<SphereCollider>().enabled)
						GetComponent<SphereCollider>().enabled = true;
				}
	}

	void OnTriggerEnter(Collider coll){
		if (coll.CompareTag ("neutral")) {
						// allyAmount counts the recruit slots left. With none left, the message
						// names the next level step: for example, PLEVEL 12 falls in the 5 to 15
						// range and asks for level 15.
						if (plGm.GetComponent<GameManager> ().playerInfo.allyAmount >= 1) {
								misObj = null;
								allyLover = null;
								ally = coll.gameObject;
								btnGetAlly.SetActive (true);
								btnGetAlly.GetComponent<Image> ().sprite = herd_sprite;
						} else {
					// At 50 or above no branch matches and the text keeps its previous value.
					if(plGm.GetComponent<GameManager>().playerInfo.PLEVEL < 5)
					{
						textLvl.GetComponent<Text>().text = "You must be at least 5 level to to recruit new deer to your herd";
					}
					if(plGm.GetComponent<GameManager>().playerInfo.PLEVEL < 15 && plGm.GetComponent<GameManager>().playerInfo.PLEVEL >= 5)
					{
						textLvl.GetComponent<Text>().text = "You must be at least 15 level to to recruit new deer to your herd";
					}
					if(plGm.GetComponent<GameManager>().playerInfo.PLEVEL < 25 && plGm.GetComponent<GameManager>().playerInfo.PLEVEL >= 15)
					{
						textLvl.GetComponent<Text>().text = "You must be at least 25 level to to recruit new deer to your herd";
					}
					if(plGm.GetComponent<GameManager>().playerInfo.PLEVEL < 30 && plGm.GetComponent<GameManager>().playerInfo.PLEVEL >= 25)
					{
						textLvl.GetComponent<Text>().text = "You must be at least 30 level to to recruit new deer to your herd";
					}
					if(plGm.GetComponent<GameManager>().playerInfo.PLEVEL < 35 && plGm.GetComponent<GameManager>().playerInfo.PLEVEL >= 30)
					{
						textLvl.GetComponent<Text>().text = "You must be at least 35 level to to recruit new deer to your herd";
					}
					if(plGm.GetComponent<GameManager>().playerInfo.PLEVEL < 50 && plGm.GetComponent<GameManager>().playerInfo.PLEVEL >= 35)
					{
						textLvl.GetComponent<Text>().text = "You must be at least 50 level to to recruit new deer to your herd";
					}
					textLvl.SetActive(true);
				}
				}
		if (coll.CompareTag ("ally")) {
			// Breeding is offered only while childAmount is at least one and this deer's
			// iFuckedWithYou flag is still false.
			if(plGm.GetComponent<GameManager>().playerInfo.childAmount >= 1)
			{
				ally = null;
				misObj = null;
				if(!coll.gameObject.GetComponent<allyScript>().iFuckedWithYou)
				{
					allyLover = coll.gameObject;
					btnGetAlly.SetActive(true);
					btnGetAlly.GetComponent<Image>().sprite = baby_sprite;
				}
			}
			else{
				if(!coll.GetComponent<allyScript>().iFuckedWithYou)
				{
					// At level 20 or above neither message is set, and the old text is shown.
					if(plGm.GetComponent<GameManager>().playerInfo.PLEVEL < 10)
					{
						textLvl.GetComponent<Text>().text = "Get 10 level to breed";
					}
					if(plGm.GetComponent<GameManager>().playerInfo.PLEVEL < 20 && plGm.GetComponent<GameManager>().playerInfo.PLEVEL >= 10)
					{
						textLvl.GetComponent<Text>().text = "Get 20 level to breed";
					}
					textLvl.SetActive(true);
				}
			}

		}
		// Mission givers are offered with no slot or level check.
		if (coll.CompareTag ("misGiver")) {
						ally = null;
						allyLover = null;
						misObj = coll.gameObject;
						btnGetAlly.SetActive (true);
				}
	}

	void OnTriggerExit(Collider coll){
		// If any of the three tags leaves, every target is cleared and the button is hidden, even
		// if another target is still in range.
		if (coll.CompareTag ("neutral")) {
			ally = null;
			misObj = null;
			allyLover = null;
			btnGetAlly.SetActive(false);
		}
		if (coll.CompareTag ("ally")) {
			ally = null;
			misObj = null;
			allyLover = null;
			btnGetAlly.SetActive(false);
		}
		if (coll.CompareTag ("misGiver")) {
			ally = null;
			misObj = null;
			allyLover = null;
			btnGetAlly.SetActive(false);
		}
	}

	public void GetOverHere(){
		if (ally != null) {
			if(plGm.GetComponent<GameManager>().playerInfo.allyAmount >= 1)
			{
				plGm.GetComponent<PlayerController>().currentFox++;
				GetComponent<SphereCollider>().enabled = false;
				btnGetAlly.SetActive(false);
				timer = 0.3f;
				// Recruiting moves one slot from allyAmount to MyAlly, and sets the deer's
				// allyScript to follower mode with the ally tag.
				ally.GetComponent<SphereCollider>().enabled = true;
				ally.tag = "ally";
				ally.GetComponent<allyScript>().isAlly = true;
						
				plGm.GetComponent<GameManager> ().playerInfo.MyAlly++;
				plGm.GetComponent<GameManager> ().playerInfo.allyAmount--;
		
				box.AddToHerd ();
				}
		} else if (allyLover != null) {
			if(!allyLover.GetComponent<allyScript>().iFuckedWithYou &&plGm.GetComponent<GameManager> ().playerInfo.childAmount >= 1){
			plGm.GetComponent<PlayerController>().currentChild++;
			plGm.GetComponent<GameManager>().playerInfo.MyChildren++;
			box.AddToBreed();
			fadeToSex.GetComponent<Image>().enabled = true;
			// The fade image is turned on here, and fade hides it again after 2 seconds.
			StartCoroutine(fade());
			fadeToSex.StartFade();
			allyLover.GetComponent<allyScript>().iFuckedWithYou = true;
			// hChild is a template. Its flags, tag and collider are set to the ally state so the
			// clone made by Instantiate copies them, and are then reset to neutral values
			// afterwards.
			hChild.GetComponent<allyScript>().iAmYourChild = true;
			hChild.GetComponent<allyScript>().isAlly = true;
			GetComponent<SphereCollider>().enabled = false;
			btnGetAlly.SetActive(false);
			timer = 0.3f;
			hChild.GetComponent<SphereCollider>().enabled = true;
			hChild.tag = "ally";
			// The child appears 2 units along x and along z from its partner, with the partner's
			// rotation.
			Instantiate(hChild, new Vector3(allyLover.transform.position.x+2, allyLover.transform.position.y, allyLover.transform.position.z+2), allyLover.transform.rotation);
			hChild.GetComponent<allyScript>().iAmYourChild = false;
			hChild.GetComponent<SphereCollider>().enabled = false;
			hChild.GetComponent<allyScript>().isAlly = false;
			
			hChild.tag = "neutral";
				plGm.GetComponent<GameManager> ().playerInfo.childAmount--;
				
								}
		} else {
			// This runs whenever neither ally nor allyLover is set. The integer Random.Range(1,3)
			// gives 1 or 2.
			plGm.GetComponent<MissionManager>().GetMission(Random.Range(1,3), "susla");
		}
	}

	IEnumerator fade(){
		yield return new WaitForSeconds (2);
		fadeToSex.GetComponent<Image>().enabled = false;
	}
}
