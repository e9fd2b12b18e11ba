/*
 * Switches tagged objects on and off by their distance from this object, checking a few of them
 * per frame in turn.
 */
using UnityEngine;

public class Optimizer : MonoBehaviour
{
	public bool on;
	public float sqrDist;
	public int steps;
	public string gtag;
	int x;
	GameObject[] g;
	Transform[] trg;
	Vector3 vdist;
	Transform tr;
	// Use this for initialization
	void Start ()
	{
		tr = transform;
		// Only objects found active with the tag at Start are tracked.
		g = GameObject.FindGameObjectsWithTag (gtag);
		trg = new Transform[g.Length];
		for (int i = 0; i < g.Length; i++) {
			trg[i]=g[i].transform;
		}
		Debug.Log ("<color=red>LOD OBJS = " + g.Length + "</color>"
		);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (on) {
			// With 100 objects and steps 10, a full sweep takes 10 frames. sqrDist is squared:
			// 2500 for 50 units.
			for (int i = 1; i <= steps; i++) {
				x++;
				if (x >= g.Length) {
					x = 0;
				}
			
				
				// Destroyed entries are skipped.
				if (g [x] != null) {
					vdist = trg[x].position - tr.position;
					if (g [x].activeSelf) {
						if (vdist.sqrMagnitude >= sqrDist) {
							g [x].SetActive (false);
						}
					} else {
						if (vdist.sqrMagnitude <= sqrDist) {
							g [x].SetActive (true);
						}
					}
				}
				}
			}
		}
	}
