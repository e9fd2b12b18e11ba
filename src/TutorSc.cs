/*
 * Shows a tutorial label fully opaque, fades it out, then destroys or hides the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorSc : MonoBehaviour {
	Color col = Color.white;
	float t;
	public bool destroy = true;
	public Text label;
	public bool iMustKillMyParent = false;

	// Update is called once per frame
	void Update () {
		// t advances 2 per second, so the label stays opaque for 3 seconds, then fades over 2; at
		// t 8 alpha is (10 - 8) / 3, about 0.67.
		t += Time.deltaTime*2;

		if (t < 6){
			col.a = 1f;
			label.color = col;
		}

		if (t > 6){
			col.a = (10f-t)/3;
			label.color = col;
		}
		if (t>10){
			if (destroy){
				Destroy(gameObject);
				if (iMustKillMyParent)
					Destroy(transform.parent.gameObject);
			}
			else {
				gameObject.SetActive(false);
				// Resetting t lets the hidden label replay its cycle when it is activated again.
				t = 0;
			}
		}
	}
}
