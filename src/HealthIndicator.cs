/*
 * Shows a bot's health as two bars scaled in x, and keeps turning toward the object named Camera.
 */
using UnityEngine;


public class HealthIndicator : MonoBehaviour
{
	GameObject p;
	public BotController botc;
	public Transform ind;
	public Transform indb;
	public float proc;

	void Awake ()
	{
		p = GameObject.Find ("Camera");
	}

	void Update ()
	{
		// A bot at 30 of 100 health scales ind to 0.3 and indb to 0.7. Negative health shows an
		// empty bar.
		proc = (botc.healthCurrent / botc.healthMax);
		if (proc < 0) {
			proc = 0;
		}
		ind.localScale = new Vector3 (proc, 1, 1);
		indb.localScale = new Vector3 (1-proc, 1, 1);
		transform.LookAt (p.transform.position);
	}
}
