/*
 * StartFade flashes a UI Image by setting its alpha to intensity, and Update lowers the alpha by
 * speed per second, keeping its colour, until it reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeRed : MonoBehaviour {
	public bool on;
	public float intensity;
	
	public float speed;
	
	float t;
	Color cimg;
	
	void Awake(){
		t = 0;
	}
	public void StartFade(){
		GetComponent<Image> ().color =new Color( GetComponent<Image> ().color.r, GetComponent<Image> ().color.g, GetComponent<Image> ().color.b, intensity);
		t=intensity;
		on = true;
	}
	
	void Update () {
		if (on) {
			// With intensity 0.5 and speed 1 the flash lasts half a second. Once below zero, alpha
			// is clamped to 0 and the fade stops.
			t-=Time.deltaTime*speed;
			GetComponent<Image> ().color =new Color( GetComponent<Image> ().color.r, GetComponent<Image> ().color.g, GetComponent<Image> ().color.b, t);
			if(t<0f){
				t=0f;
				GetComponent<Image> ().color =new Color( GetComponent<Image> ().color.r, GetComponent<Image> ().color.g, GetComponent<Image> ().color.b, 0f);
				on=false;
			}
				
		}
	}
}
