/*
 * Builds the cheesecake level in code: a GameManagerCake, the sound sources, the cameras, the five
 * activity components and the kitchen props at fixed spots. It then wires their fields together.
 * The activities share the main camera, the step-button object that Steps returns and the
 * ButtonsPanel. Steps creates a SequanceHandler and five step buttons, each with highlight and
 * animator children, and binds each button to one activity's starter. Order matters: the
 * components must exist before their methods are handed to Steps, and the panel lookup must follow
 * that call.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Levels
{
	/// <summary>Level 1, "grannyOptamized": the cheesecake, in the kitchen at x -3..7, y -2..6, the cake's view at y 10.</summary>
	public static void Cheesecake()
	{
		Obj("GameManagerCake", typeof(GameManagerCake));
		foreach (string sound in new[] { "Button", "Button2", "BlenderCap", "Grinder", "HotPlate", "Pour", "ElectricMixer", "Toping", "swipe" })
			Obj(sound, typeof(AudioSource));
		var main = Camera("Main Camera", 2, 2, 4);
		var one = Obj("ActivityOne").AddComponent<ActivityOne>();
		// All five activity components sit on the one ActivityOne object and are destroyed with
		// it.
		var two = one.gameObject.AddComponent<ActivityTwo>();
		var three = one.gameObject.AddComponent<ActivityThree>();
		var four = one.gameObject.AddComponent<ActivityFour>();
		var five = one.gameObject.AddComponent<ActivityFive>();
		// Only one, two and four get the main camera; three and five have no MainCamera set here.
		one.MainCamera = two.MainCamera = four.MainCamera = main;
		one.Camera1 = Camera("BlenderCamera", 4.5f, 3, 2.5f);
		two.HotPlateCamera = Camera("HotPlateCamera", -1, 2, 3);
		// The starters are method groups bound to the components made above, so those must exist
		// first. The fifth entry is null, so the fifth button gets no click handler. Four and five
		// get no sequanceHandle.
		one.sequanceHandle = two.sequanceHandle = three.sequanceHandle = Steps(one.FirstActivityStarter, one.SecondActivityStarter, three.ThirdActivityStarter, four.CameraChangeToCakeBowl, null);
		// Looks up by name the panel that Steps has just created, so this line must stay after the
		// Steps call.
		one.UIButtonsPanel = two.UIButtonsPanel = three.UIButtonsPanel = Player.Find("ButtonsPanel");
		one.CookiesBlender = Obj("CookiesBlender");

		// The blender, drawn in hundredths and turned to face the pan, its local x to the left: the jug
		// "BlenderBody" with its cap, the mix and the buttons.
		var blender = Obj("blender").At(3.664f, 1.53f);
		blender.transform.localScale = new Vector3(-0.01f, 0.01f, 0.01f);
		var body = Obj("BlenderBody").Box(100, 140).Under(blender);
		// In the mirrored hundredths, (-54.9, 147) puts the jug about 0.55 right of and 1.47 above
		// the blender's origin, near x 4.21, y 3.0, which is where CookieMix is placed.
		body.transform.localPosition = new Vector3(-54.9f, 147, 0);
		// Only the cap's collider centre moves: 85 units up and 5 along -z, in the jug's
		// hundredths.
		Obj("CapBlend").Box(80, 30).Under(body).GetComponent<BoxCollider>().center = new Vector3(0, 85, -5);
		// Starts at zero scale, so nothing shows until something scales it up; PanBaseCookies
		// below starts the same way.
		Obj("InsideBlenderMix").Under(blender).transform.localScale = Vector3.zero;
		Obj("CookieMix").Under(blender).At(4.2f, 3);
		Obj("OnBlend").Box(40, 20).Under(blender).transform.localPosition = new Vector3(-70, 60, 73);
		// OffBlend gets no Box, unlike OnBlend.
		Obj("OffBlend").Under(blender).transform.localPosition = new Vector3(-30, 60, 73);
		one.CookiesBowl = Obj("CookiesBowl", typeof(DragCakes)).Box(1, 0.6f).At(6.5f, 1);
		// Nineteen cookies; the crust test expects all 19 to end up as children of CookieMix.
		for (int i = 1; i <= 19; i++) Obj("Cookie" + i).Under(one.CookiesBowl).At(6.5f, 1.1f);

		// The pan, with the crust and the filling that grow in it, and the hot plate.
		var pan = Obj("PaneWithBase").Box(1.5f, 0.6f).At(0.5f, 1.5f);
		Obj("PanBaseCookies").Under(pan).transform.localScale = Vector3.zero;
		three.ChessFill = Obj("ChessFill").Under(pan);
		Obj("BlendCookiesPan", typeof(ParticleSystem)).At(0.5f, 2.5f);
		// The hot-plate test drags the pan to x -1.9 and expects it at -1.89, which is this fire's
		// x.
		two.HotPlateFire = Obj("HotPlateFire", typeof(ParticleSystem)).At(-1.89f, 1.7f).GetComponent<ParticleSystem>();

		// The filling: four ingredients, the cheese bowl and the hand mixer.
		string[] ingredients = { "SugarBox2", "cornstarch Box", "Salt", "SourCream" };
		// The four boxes line up at x 0.5, 1.2, 1.9 and 2.6, all at y 0.3.
		for (int i = 0; i < ingredients.Length; i++) Obj(ingredients[i]).Box(0.5f, 0.5f).At(0.5f + 0.7f * i, 0.3f);
		Obj("ChessBowl").Box(1.2f, 0.6f).At(-2, 1.8f, 0.5f);
		Obj("CreamFill", typeof(Renderer)).At(-2, 1.9f, 0.5f);
		var mixer = Obj("HandMixer").Box(0.6f, 0.8f).At(-2, 3.6f, -1).AddComponent<MixerMixing>();
		Obj("L1").Under(mixer.gameObject);
		Obj("R1").Under(mixer.gameObject);
		mixer.TextureCream = new Texture2D[5];
		// Named cream1 to cream5; the filling tests read these names off CreamFill's texture while
		// the mixer is held.
		for (int i = 0; i < 5; i++) mixer.TextureCream[i] = new Texture2D { name = "cream" + (i + 1) };
		// These two bowls, not the ChessBowl object, fill the mixer's ChessBowl array.
		mixer.ChessBowl = new[] { Obj("BowlSugar").At(-2, 1.9f), Obj("BowlSourCream").At(-2, 1.9f) };

		// The cake's view: the knife, the pan's ring, the toppings and the end buttons.
		four.PanCake = five.CamAnimation = Camera("PanCake", 0, 10, 2, typeof(Animator)).Hide();
		five.Knif = Obj("Knif").At(0, 10.5f);
		five.panUpper = Obj("panUpper").At(0, 10);
		five.ToppingItems = new GameObject[4];
		for (int i = 0; i < 4; i++) five.ToppingItems[i] = Obj("Topping" + (i + 1), typeof(DragCake)).Box(0.8f, 0.4f).At(0, 10.2f);
		five.ButtonsUI = Ui("ToppingButtons", null);
		// item copies i on each pass. A lambda over i itself would see i after the loop, which is
		// 4, so every button would call ToppingItemsCall(5).
		for (int i = 0; i < 4; i++) { int item = i + 1; Ui("ToppingButton" + item, five.ButtonsUI).Clicks(() => five.ToppingItemsCall(item)); }
		Ui("Clear", five.ButtonsUI).Clicks(five.ClearTopping);
		five.NextButton = Ui("Next", five.ButtonsUI).Clicks(five.MoveNext);
		five.FinalButtons = new[] { Ui("Home", null).Clicks(five.HomeBtn), Ui("Replay", null).Clicks(five.Replay), Ui("Rate", null).Clicks(five.Rate) };
		// The store page that Rate opens; the ending test looks for it in Play's output.
		five.RateUrl = "https://play.google.com/store/apps/details?id=com.examplestudio.cheesecake";

		// Hints and the tilt readout.
		one.RotationArrow = Ui("RotationArrow", null);
		one.RotationMobile = Ui("RotationMobile", null);
		var readout = one.RotationMobile.AddComponent<RotationObj>();
		readout.ValueShowText = Ui("GyroText", one.RotationMobile, typeof(Text)).GetComponent<Text>();
		readout.cubeRotate = Ui("MobileImage", one.RotationMobile, typeof(Image));
		one.hintBlendPan = Ui("hintBlendPan", null);
		one.HandHintBlender = Ui("HandHintBlender", null);
		one.BlendCaphint = Ui("BlendCaphint", null);
		one.CookiesBowlhint = Ui("CookiesBowlhint", null);
		one.Hint = new[] { Ui("Hint0", null), Ui("Hint1", null) };
		one.myText = Ui("myText", null, typeof(Text)).GetComponent<Text>();
		two.PanHint = Ui("PanHint", null);
		three.MixerHint = Ui("MixerHint", null);
		five.Arrow = Ui("Arrow", null);
		five.UpArrow = Ui("UpArrow", null);
	}

	/// <summary>The step buttons "First" to "Fifth" on the panel "ButtonsPanel", wired to the starters, with SequanceHandler's highlights.</summary>
	static GameObject Steps(params UnityEngine.Events.UnityAction[] starters)
	{
		// The handler gets its own object, and that object, not the component, goes back to the
		// caller.
		var steps = Obj("SequanceHandler").AddComponent<SequanceHandler>();
		var panel = Ui("ButtonsPanel", null);
		string[] names = { "First", "Second", "Third", "Fourth", "Fifth" };
		var buttons = new Button[5];
		steps.ActiveBtn = new Image[5];
		steps.BtnAnimator = new GameObject[5];
		// starters must hold at least five entries or starters[i] throws; any extra entries are
		// ignored.
		for (int i = 0; i < 5; i++)
		{
			var button = Ui(names[i], panel);
			if (starters[i] != null) button.Clicks(starters[i]);
			// Uses a Button already on the object, or adds one if there is none.
			buttons[i] = button.GetComponent<Button>() ?? button.AddComponent<Button>();
			steps.ActiveBtn[i] = Ui(names[i] + "Active", button, typeof(Image)).GetComponent<Image>();
			// Children are named like FirstActive and FirstAnimator, and the tests look them up by
			// those names.
			steps.BtnAnimator[i] = Ui(names[i] + "Animator", button, typeof(Animator));
		}
		steps.First = buttons[0]; steps.Second = buttons[1]; steps.Third = buttons[2]; steps.Fourth = buttons[3]; steps.Fifth = buttons[4];
		return steps.gameObject;
	}
}
