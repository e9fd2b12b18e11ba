using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class UiTests {
	[Fact]
	public void CoatIsPaidOnceAppliedFreeWhenBoughtAndRefusedWhenTooDear () {
		GameManager gm = Start.Game (1);
		viewBuy shop = Object.FindObjectOfType<viewBuy> ();
		Assert.Equal ("coat1", shop.GetComponent<Image> ().sprite.name);
		gm.playerInfo.xpCurrency = 400;
		shop.buyTexture ();
		Assert.Equal (400, gm.playerInfo.xpCurrency);
		Assert.Null (shop.horseView.mainTexture);
		// At 400 the purchase is refused: nothing is charged, applied or marked bought.
		Assert.False (shop.bought [1]);

		// Paying at 600 leaves 100, so the coat costs 500.
		gm.playerInfo.xpCurrency = 600;
		shop.buyTexture ();
		Assert.Equal (100, gm.playerInfo.xpCurrency);
		Assert.Equal ("coat1", shop.horseView.mainTexture.name);
		Assert.True (shop.bought [1]);
		Assert.Equal (1, PlayerController.Instance.currentHair);

		// Once bought[1] is set, buying again reapplies the coat free.
		shop.horseView.mainTexture = null;
		shop.buyTexture ();
		Assert.Equal (100, gm.playerInfo.xpCurrency);
		Assert.Equal ("coat1", shop.horseView.mainTexture.name);
		Assert.Equal (1, PlayerController.Instance.currentHair);
	}

	[Fact]
	public void CooldownLocksTheButtonThenEnergyAndWaterDecide () {
		Start.Game (1);
		btnCd cd = Object.FindObjectOfType<btnCd> ();
		Button button = GameObject.Find ("Ability").GetComponent<Button> ();
		cd.SetTimer (2);
		Host.Frame (0.5f);
		Assert.False (button.interactable);
		Assert.True (cd.GetComponent<Image> ().enabled);
		// Half a second into a 2 second timer the overlay shows 1 - 0.5/2 = 0.75.
		Assert.Equal (0.75f, cd.GetComponent<Image> ().fillAmount);
		// By 2.1 seconds the timer has run out, and the button is interactable after the next
		// frame.
		Host.Frame (1.6f);
		Host.Frame (0.1f);
		Assert.True (button.interactable);
		// With only 5 water the button locks again, though the cooldown has ended.
		PlayerController.Instance.waterCurrent = 5;
		Host.Frame (0.1f);
		Assert.False (button.interactable);
	}

	[Fact]
	public void RedFlashFadesToZeroAndHintsFadeThenHideOrGo () {
		Start.Game (1);
		FadeRed fade = GameObject.Find ("FadeRed").GetComponent<FadeRed> ();
		fade.StartFade ();
		Assert.Equal (0.6f, fade.GetComponent<Image> ().color.a);
		Assert.Equal (1, fade.GetComponent<Image> ().color.r);
		Host.Frame (0.25f);
		// Alpha falls by one per second: 0.6 - 0.25 = 0.35.
		Assert.Equal (0.35f, fade.GetComponent<Image> ().color.a, 3);
		Host.Frame (0.5f);
		// A further 0.5 seconds would go below zero; alpha stops at 0 and the fade turns off.
		Assert.Equal (0, fade.GetComponent<Image> ().color.a);
		Assert.False (fade.on);

		GameObject hint = GameManager.Instance.PL.GetComponent<neutralToAlly> ().textLvl;
		hint.SetActive (true);
		Host.Frame (2.9f);
		Assert.Equal (1, hint.GetComponent<Text> ().color.a);
		// Opaque at 2.9 seconds, the hint is hidden by 5.1.
		Host.Frame (2.2f);
		Assert.False (hint.activeSelf);
		// Timing restarts on reactivation, so after 2.9 seconds the hint is still shown.
		hint.SetActive (true);
		Host.Frame (2.9f);
		Assert.True (hint.activeSelf);

		GameObject panel = new GameObject ("Panel");
		GameObject label = new GameObject ("Label");
		label.transform.parent = panel.transform;
		label.AddComponent<Text> ();
		TutorSc tip = label.AddComponent<TutorSc> ();
		tip.label = label.GetComponent<Text> ();
		tip.iMustKillMyParent = true;
		Host.Frame (4f);
		Assert.Equal (0.667f, tip.label.color.a, 3);
		Host.Frame (1.1f);
		// Unity's overloaded == reports destroyed objects as null, so both the label and its
		// parent panel were destroyed.
		Assert.True (label == null);
		Assert.True (panel == null);
	}

	[Fact]
	public void DeveloperPanelButtons () {
		GameManager gm = Start.Game (4);
		TestUI panel = Object.FindObjectOfType<TestUI> ();
		panel.GetMaxLevel ();
		Assert.Equal (35, gm.playerInfo.PLEVEL);
		Assert.Equal (3, gm.playerInfo.allyAmount);
		Assert.Equal (3, gm.playerInfo.childAmount);
		panel.GetGold ();
		Assert.Equal (100000, gm.playerInfo.xpCurrency);
		panel.GoToNorth ();
		Assert.Equal (300, gm.PL.transform.position.z);
		panel.GoToEast ();
		Assert.Equal (300, gm.PL.transform.position.x);
		panel.GoToSouth ();
		Assert.Equal (-300, gm.PL.transform.position.z);
		PlayerController.Instance.healthCurrent = 1;
		PlayerController.Instance.waterCurrent = 0;
		panel.RefillStats ();
		Assert.Equal (100, PlayerController.Instance.healthCurrent);
		Assert.Equal (100, PlayerController.Instance.waterCurrent);
		panel.Win ();
		Assert.Equal (GameManager.GameState.Win, gm.gameState);
		// Win moves the saved level from 4 to 5.
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelCurrent"));

		gm = Start.Game (6);
		panel = Object.FindObjectOfType<TestUI> ();
		panel.WinLevel ();
		Assert.Equal (7, PlayerPrefs.GetInt ("LevelCurrent"));
		Assert.Equal ("menu", Application.loadedLevelName);

		gm = Start.Game (6);
		panel = Object.FindObjectOfType<TestUI> ();
		panel.WinAllLevels ();
		Assert.Equal (15, PlayerPrefs.GetInt ("LevelEnded"));
		Assert.Equal (15, PlayerPrefs.GetInt ("LevelCurrent"));
		Assert.Equal (1500, gm.playerInfo.xpCurrency);
		Assert.Equal ("menu", Application.loadedLevelName);

		// Clearing the name proves that Reset itself loads the menu.
		Application.loadedLevelName = null;
		panel.Reset ();
		Assert.False (PlayerPrefs.HasKey ("LevelEnded"));
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	[Fact]
	public void ImageEffectsSetTheirMaterialEachRenderedFrame () {
		Start.Game (1);
		// The material is a non-public property, so it is read by reflection.
		PropertyInfo material = typeof (ImageEffectBase).GetProperty ("material", BindingFlags.Instance | BindingFlags.NonPublic);
		EdgeDetectEffect edges = Object.FindObjectOfType<EdgeDetectEffect> ();
		ColorCorrectionRamp ramp = Object.FindObjectOfType<ColorCorrectionRamp> ();
		Assert.Equal (0.04f, ((Material)material.GetValue (edges)).GetFloat ("_Treshold"), 5);
		Assert.Equal ("ramp", ((Material)material.GetValue (ramp)).GetTexture ("_RampTex").name);
		edges.threshold = 0.5f;
		ramp.textureRamp = new Texture { name = "dusk" };
		// Values set on the components reach the materials after a frame; a threshold of 0.5
		// appears as 0.25 in _Treshold.
		Start.Frames (1);
		Assert.Equal (0.25f, ((Material)material.GetValue (edges)).GetFloat ("_Treshold"), 5);
		Assert.Equal ("dusk", ((Material)material.GetValue (ramp)).GetTexture ("_RampTex").name);
	}
}
