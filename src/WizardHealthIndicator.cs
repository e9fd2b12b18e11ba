/*
 * Health bar that scales a fill and a background bar from the Wizard's health ratio and turns to
 * face the Camera object every frame.
 */
using UnityEngine;

public class WizardHealthIndicator : MonoBehaviour {
	
	private GameObject p;
	public Transform ind;
	public Transform indb;
	public Wizard botc;
	public float proc;
	
	void Awake () {
		p = GameObject.Find("Camera");
	}
	
	// Update is called once per frame
	void Update () {
		// Negative ratios clamp to 0; e.g. 30 / 120 gives 0.25 fill and 0.75 background.
		proc = botc.Health / botc.HealthMax;
		if (proc < 0)
			proc = 0;
		
		ind.localScale = new Vector3(proc,1,1);
		indb.localScale = new Vector3(1 - proc,1,1);
		
		transform.LookAt(p.transform.position);
	}
}
