/*
 * Runs a cooldown overlay for its parent Button. SetTimer starts a countdown that keeps the button
 * disabled; after that, the button is interactable only while the player's energy and water meet
 * the energy and water costs.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnCd : MonoBehaviour {

	public float timer;
	public float startTimer;
	public int water;
	public int energy;
	public PlayerController pl;
	// Use this for initialization
	void Start () {
		pl = GameObject.Find ("GameManager").GetComponent<PlayerController> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (timer > 0) {
			GetComponent<Image>().enabled = true;
			timer -= Time.deltaTime;
			transform.parent.GetComponent<Button>().interactable = false;
		} else if(pl.energyCurrent >= energy && pl.waterCurrent >= water){
			transform.parent.GetComponent<Button> ().interactable = true;
		} else {
			transform.parent.GetComponent<Button>().interactable = false;		
		}
		// The fill shows the fraction of time left. For example, one second after SetTimer(4) it
		// is 3 / 4 = 0.75.
		GetComponent<Image> ().fillAmount = timer / startTimer; 
	}

	public void SetTimer(int xTime){
		startTimer = xTime;
		timer = startTimer;
	}
}
