/*
 * Builds the cookie level in code: three cameras, a canvas, the sounds, the dialogue box and the
 * step panel with its SequanceHandler. It then adds one component per step (ButterMixing,
 * EggVanila, CubeExtract, Oven, Topping). Each step component gets the props, cameras and panel it
 * needs, plus its own slice of the prompt sprites. All steps share one dialogue box and one panel,
 * and some fields are filled through Set by name. Each step button is bound to its step's start
 * method only at the end, once every component exists. The end screen lives in the LastScene on
 * the main camera.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Levels
{
	/// <summary>
	/// Level 2, CookiesMaker: five steps, each started by its step button (butter and sugar, egg, chocolate
	/// cubes, oven, cream), then the end screen. Three cameras tagged MainCamera, one active at a time: the
	/// main view, the stirring view over the spatula's box (the spatula at screen 400,300) and the oven's view.
	/// </summary>
	public static void CookiesMaker()
	{
		// Shown creates a UI object with the given types plus Image, so every shown element
		// carries an Image.
		GameObject Shown(string name, GameObject parent, params Type[] parts) => Ui(name, parent, Append(parts, typeof(Image)));
		// Hint is a shown element that also has an Animator, returned as its Image.
		Image Hint(string name, GameObject parent) => Shown(name, parent, typeof(Animator)).GetComponent<Image>();

		// LastScene rides on the main camera; the end-screen wiring below fetches it from there.
		var main = Camera("Main Camera", 0.1f, 1.6f, 1, typeof(Animator), typeof(LastScene));
		var stir = Camera("OrthoCamera", 0.13f, 1.55f, 0.5f).Hide();
		var ovenView = Camera("OvenCamera", 3.5f, 1.8f, 1.5f, typeof(Animator)).Hide();
		main.GetComponent<Animator>().BindClip("ShowToping", 2, "AnimationComplete", 1);
		var canvas = Obj("Canvas", typeof(Canvas));
		// The canvas renders through the main camera.
		canvas.GetComponent<Canvas>().worldCamera = main.GetComponent<Camera>();
		foreach (string sound in "MixingSouce VeryGood sugar_pouring Egghit EggCrack VanilaLiqued Welldone GoodWork Oven1 OvenTimer Ovenprocess OvenComplete Fantastic WowWellDone".Split(' '))
			Obj(sound, typeof(AudioSource));
		for (int i = 1; i <= 13; i++) Obj("Sound" + i, typeof(AudioSource));
		// Prompt i goes with Sound i.
		Sprite[] text = Enumerable.Range(1, 13).Select(i => new Sprite { name = "Text" + i }).ToArray();
		// Mix1 to Mix5, given in order to both mixtures' AnimationController below.
		Texture2D[] mix = Enumerable.Range(1, 5).Select(i => new Texture2D { name = "Mix" + i }).ToArray();

		// The big box is the Image on this object and the text is a child Image. The one Animator
		// on the box carries both bound clips.
		var talk = Shown("DailougeBox", canvas, typeof(Animator)).AddComponent<DailougeClass>();
		talk.BigDailougeBox = talk.GetComponent<Image>();
		talk.DailougeBox = Shown("DailougeText", talk.gameObject).GetComponent<Image>();
		talk.DailougeAnimator = talk.GetComponent<Animator>();
		talk.DailougeAnimator.BindClip("DailougScaleIn", 1, "AnimationTrigerCheck", 2);
		talk.DailougeAnimator.BindClip("FadeIN", 1, "AnimationTrigerCheck", 3);

		// The step buttons, each with its highlight, on the panel that the steps show and hide.
		var panel = Ui("ButtonPanel", canvas);
		var steps = panel.AddComponent<SequanceHandler>();
		// Buttons are built in the order First to Fifth, which the tuple and the click wiring at
		// the end rely on.
		Button[] step = "First Second Third Fourth Fifth".Split(' ').Select(n => Shown(n, panel, typeof(Button), typeof(Animator)).GetComponent<Button>()).ToArray();
		(steps.First, steps.Second, steps.Third, steps.Fourth, steps.Fifth) = (step[0], step[1], step[2], step[3], step[4]);
		// Here the buttons themselves act as the animator objects. Each highlight is a child named
		// with Glow, such as FirstGlow.
		steps.BtnAnimator = step.Select(b => b.gameObject).ToArray();
		steps.ActiveBtn = step.Select(b => Shown(b.name + "Glow", b.gameObject).GetComponent<Image>()).ToArray();

		// Step 1: the butter and sugar bowls pour into the big bowl; the spatula stirs the mixture.
		var items = Obj("AllItems");
		var bowl = Obj("EmptyBowlBig").At(0.13f, 1.5f);
		// The mixture starts hidden under the big bowl and is handed to the bowl's OnMouseMove as
		// its layer.
		var mixture = Obj("ButterSuger", typeof(Renderer)).Under(bowl).At(0.13f, 1.5f).Hide();
		bowl.AddComponent<OnMouseMove>().emptyBowllayer = mixture;
		var butterBowl = Obj("Butter_Bowl").At(2, 2.2f);
		var butter = Obj("butter").Under(butterBowl).At(2, 2.2f);
		var sugarBowl = Obj("Sugar_Bowl").At(-2, 2.2f);
		Obj("SugerPart", typeof(ParticleSystem));
		var spatula = Obj("Spatula").At(0.13f, 1.55f).Box(0.1f, 0.1f);
		spatula.transform.localEulerAngles = new Vector3(0, 0, 30);
		// GestureRe is handed only to the oven step below.
		var gestures = Obj("GestureRe", typeof(GestureCapturePoints));
		var butterStep = Obj("ButterMixing").AddComponent<ButterMixing>();
		butterStep.MainCam = main; butterStep.OrthoCam = stir; butterStep.allItems = items; butterStep.butterItem = butter;
		butterStep.ButterBowel = butterBowl; butterStep.SugerBowel = sugarBowl; butterStep.SpatulaMove = spatula;
		butterStep.shapePanel = Shown("ShapePanel", canvas).GetComponent<Image>();
		butterStep.buttonPanel = butterStep.sqActive = panel;
		// Ranges end before their upper index, so text[0..4] is Text1 to Text4. Then 4..8 gives
		// Text5 to Text8, 8..10 gives Text9 and Text10, 10..11 gives only Text11, and 11..13 gives
		// Text12 and Text13. Each of the 13 prompts goes to exactly one step.
		butterStep.DailougeBox = talk.gameObject; butterStep.textSprits = text[0..4];
		// These two fields are filled through Set by name rather than by direct assignment.
		Set(butterStep, "spatula", spatula); Set(butterStep, "butterLayer", mixture);

		// Step 2: the egg cracks into the bowl, vanilla and soda pour, the spatula mixes again.
		var egg = Obj("Egg").At(-1, 2.5f).Hide();
		var rawEgg = Obj("RawEgg", typeof(Renderer), typeof(Animation)).At(0.011f, 1.774f);
		var vanila = Obj("Vanila").At(2, 1.8f);
		Obj("VanilaCap", typeof(Animator)).Under(vanila).At(2, 1.9f);
		Obj("SodaParticle", typeof(ParticleSystem));
		var gesturePanel = Ui("GesturePanel", canvas);
		var eggStep = Obj("EggVanila").AddComponent<EggVanila>();
		eggStep.DailougeBox = talk.gameObject; eggStep.textSprits = text[4..8];
		eggStep.Maincamera = main; eggStep.OrthoGraphic = stir; eggStep.sqActive = panel;
		// Each pair goes to Set with the field's name as a string, so the strings must keep the
		// exact spellings used here, odd ones included.
		foreach (var (field, value) in new (string, object)[] { ("Egg", egg), ("RawwEgg", rawEgg), ("Spectula", spatula), ("Valinla", vanila),
			("Soda", Obj("Soda").At(-2, 1.8f)), ("allItems", items), ("buttonPanel", panel), ("gassturePanel", gesturePanel),
			("arrowImage", Shown("EggArrow", gesturePanel).GetComponent<Image>()), ("EggRawAnim", rawEgg.GetComponent<Animation>()),
			("EggLAnim", Obj("EggL", typeof(Animation)).Under(egg).GetComponent<Animation>()),
			("EggRAnim", Obj("EggR", typeof(Animation)).Under(egg).GetComponent<Animation>()),
			("vanilaPart", Obj("VanilaPart", typeof(ParticleSystem)).GetComponent<ParticleSystem>()) })
			Set(eggStep, field, value);
		// The butter mixture and the raw egg get the same five textures, so both run through Mix1
		// to Mix5 as they are stirred.
		foreach (var mixed in new[] { mixture, rawEgg })
		{
			var textures = mixed.AddComponent<AnimationController>();
			(textures.texture1, textures.texture2, textures.texture3, textures.texture4, textures.texture5) = (mix[0], mix[1], mix[2], mix[3], mix[4]);
		}

		// Step 3: the spoon scoops six chocolate cubes onto the tray.
		var tray = Obj("Tray").At(-3, 1.4f).Box(0.6f, 0.3f);
		tray.tag = "Plate";
		var cubeStep = Obj("CubeExtract").AddComponent<CubeExtract>();
		cubeStep.DailougeBox = talk.gameObject; cubeStep.textSprits = text[8..10];
		cubeStep.Maincamera = main; cubeStep.OrthoGraphic = stir; cubeStep.allItems = items; cubeStep.buttonPanel = cubeStep.sqActive = panel;
		cubeStep.Spon = Obj("Spoon").At(2, 1.9f); cubeStep.Tray = tray; cubeStep.gassturePanel = gesturePanel;
		cubeStep.ArrowImage = Shown("CubeArrow", canvas).GetComponent<Image>();
		// Six cubes start stacked at one spot; the cube test sees one of them move to the tray per
		// swipe.
		cubeStep.cubes = Enumerable.Range(1, 6).Select(i => Obj("Cube" + i).At(0.48f, 1.6f)).ToArray();
		// Every cube is at half scale.
		foreach (var cube in cubeStep.cubes) cube.transform.localScale = Vector3.one * 0.5f;

		// Step 4: the oven, its dial and the baked tray, in the oven camera's view.
		var oven = Obj("Oven", typeof(Animator)).At(3.2f, 1.6f).Box(1.2f, 1.2f);
		oven.tag = "Oven";
		var dial = Obj("OvenDial").At(4.4f, 1.6f, -1).Box(0.3f, 0.3f);
		dial.tag = "OvenBtn";
		dial.transform.localEulerAngles = new Vector3(180, 0, 0);   // at rest where RotateBack turns it back to
		var ovenStep = Obj("OvenStep").AddComponent<Oven>();
		ovenStep.DailougeBox = talk.gameObject; ovenStep.textSprits = text[10..11];
		ovenStep.OvenMechine = oven; ovenStep.OvenMechineAnim = oven.GetComponent<Animator>(); ovenStep.OvenBtnRotate = dial;
		ovenStep.AllAssets = items; ovenStep.Maincamera = main; ovenStep.OrthoGraphic = ovenView; ovenStep.ButtonPanel = ovenStep.sqActive = panel;
		// The baked tray waits next to the oven, which sits at 3.2, 1.6.
		ovenStep.GestureRe = gestures; ovenStep.Tray = tray; ovenStep.BakeTray = Obj("BakedTray").At(3.26f, 1.56f);
		ovenStep.FireLight = Obj("FireLight", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
		ovenStep.rawEgg = rawEgg; ovenStep.bigBowl = bowl;
		ovenStep.ovenArrow = Hint("OvenArrow", canvas); ovenStep.TrayArrow = Hint("TrayArrow", canvas); ovenStep.ButtonPressHint = Hint("DialHint", canvas);

		// Step 5: a flavour, then the whipping bag pipes cream onto six cookies.
		string[] flavours = { "Mango", "Strawberry", "Orange", "Chocolate" };
		var topping = Obj("Topping").AddComponent<Topping>();
		topping.DailougeBox = talk.gameObject; topping.textSprits = text[11..13];
		topping.MainCamera = main; topping.ButtonPanel = topping.sqActive = panel;
		topping.whipeBag = Obj("Whipping Bag").At(1.2f, 2.3f).Box(0.2f, 0.2f);
		// Cream i sits at x -0.2 + 0.1i, from -0.1 for Cream1 up to 0.4 for Cream6.
		topping.cream = Enumerable.Range(1, 6).Select(i => Obj("Cream" + i, typeof(Renderer)).At(-0.2f + 0.1f * i, 1.5f)).ToArray();
		// All creams start at zero scale; the cream test sees them grow while the bag is held.
		foreach (var cream in topping.cream) cream.transform.localScale = Vector3.zero;
		topping.creamMaterial = flavours.Select(f => new Material { name = f }).ToArray();
		topping.CreamParticle = flavours.Select(f => Obj(f + "Cream", typeof(ParticleSystem)).GetComponent<ParticleSystem>()).ToArray();
		topping.FlavourPanel = Ui("FlavourPanel", canvas);
		// A foreach variable is fresh on each pass, so each button passes its own flavour name.
		foreach (string flavour in flavours) Ui(flavour, topping.FlavourPanel).Clicks(() => topping.FlavourSelection(flavour));

		// The end screen on the main camera, and the step buttons' actions.
		var last = main.GetComponent<LastScene>();
		last.MainPanel = Ui("LastPanel", canvas);
		// ButtonActions gets the lower-cased name: home, rate or replay. A test shows that the
		// capitalised name does nothing. The end buttons are kept as their Images.
		last.Buttons = new[] { "Home", "Rate", "Replay" }.Select(n => Shown(n, last.MainPanel).Clicks(() => last.ButtonActions(n.ToLower())).GetComponent<Image>()).ToArray();
		// All three start disabled; the end-screen test sees them turn on one per second, in
		// order.
		foreach (var button in last.Buttons) button.enabled = false;
		// Wired last, once every step component exists to supply its start method.
		step[0].gameObject.Clicks(butterStep.ButterCameraClick);
		step[1].gameObject.Clicks(eggStep.vanilaEgg);
		step[2].gameObject.Clicks(cubeStep.CubeBtn);
		step[3].gameObject.Clicks(ovenStep.OvensBtn);
		step[4].gameObject.Clicks(topping.FirstCam);
	}
}
