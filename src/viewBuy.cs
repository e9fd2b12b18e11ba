/*
 * Shop entry for one horse texture, picked by id. buyTexture charges textureCount[id] from
 * xpCurrency only on the first purchase, marks it bought and counts it. After that, presses just
 * put the texture back on the shared horseView material.
 */
using UnityEngine;
using UnityEngine.UI;
public class viewBuy : MonoBehaviour {
	public Sprite[] spArray;
	public Texture[] textureArray;
	public Material horseView;
	public int[] textureCount;
	public bool[] bought;
	public int id;
	public Image colorPicker;
	public int colorCount;
	public GameManager gm;
	// Use this for initialization
	void Start () {
		GetComponent<Image> ().sprite = spArray [id];
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void buyTexture(){
		if (!bought [id]) {
						if (gm.playerInfo.xpCurrency >= textureCount [id]) {
								gm.playerInfo.xpCurrency -= textureCount [id];
								horseView.mainTexture = textureArray [id];
								bought [id] = true;
								gm.GetComponent<PlayerController>().currentHair++;
						}
				} else {
						horseView.mainTexture = textureArray [id];
				}
	}
}
