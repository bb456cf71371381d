/*
 * Plays the cookie level from the menu through the same command strings. It checks each of the
 * five steps, the end screen, and the ways back out through Escape or LastScene. PlayToStep
 * replays every earlier step with its waits and gesture counts, so each test reaches step n from a
 * fresh start. The counts it uses match the thresholds the per-step tests pin down, so changing
 * one step's timing or count means changing both places.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 2, CookiesMaker, played from the main menu: jobs 9 to 15 of JOBS.md.</summary>
public class CookiesMakerTests : GameTest
{
	// A circle that starts on the spatula (screen 400,300 in the stirring view), and a ">" stroke.
	const string Stir = "circle 360 300 40", Arrow = "path 300 400 400 300 300 200";

	/// <summary>
	/// Each repeat is its own Play call.
	/// </summary>
	static void Times(int n, params string[] commands) { for (int i = 0; i < n; i++) Play(commands); }

	/// <summary>From the menu to the start of step n, its step button ready.</summary>
	static void PlayToStep(int n)
	{
		// Twelve seconds pass before step one's button is ready.
		Play("button Play", "button Cookies", "wait 12");
		// Fourteen stirs end step one, as the butter test shows with 13 stirs and then one more.
		if (n > 1) { Play("button First", "wait 16"); Times(14, Stir); Play("wait 1.2"); }
		// Four arrow swipes crack the egg and 20 s cover the vanilla and soda. The fifteenth stir
		// ends the step.
		if (n > 2) { Play("button Second", "wait 3"); Times(4, Arrow, "wait 0.6"); Play("wait 20"); Times(15, Stir); Play("wait 1.2"); }
		// One swipe scoops each of the six cubes.
		if (n > 3) { Play("button Third", "wait 5.2"); Times(6, Arrow, "wait 2.6"); }
		// Holding the dial for 1.2 s passes the 1.06 s (0.98 plus 0.08) after which the oven test
		// sees the fire start.
		if (n > 4) Play("button Fourth", "wait 4", "click Oven", "wait 1.6", "click Tray", "wait 4.1", "hold OvenDial 1.2", "wait 20");
	}

	static bool Enabled(string button) => Get<Button>(button).enabled;
	static bool Active(string name) => Obj(name).activeInHierarchy;
	/// <summary>
	/// Null when the material has no main texture.
	/// </summary>
	static string Texture(string name) => Get<Renderer>(name).sharedMaterial.mainTexture?.name;

	[Fact]
	public void ButterAndSugarArePouredAndStirred()
	{
		PlayToStep(1);
		Assert.Equal("Text2", Get<Image>("DailougeText").sprite.name);
		Assert.True(Enabled("First") && !Enabled("Second") && Get<Image>("FirstGlow").enabled && !Get<Image>("SecondGlow").enabled);
		Play("button First", "wait 16");
		Assert.Same(Obj("EmptyBowlBig").transform, Obj("butter").transform.parent);
		Assert.True(Get<ParticleSystem>("SugerPart").isPlaying && Active("OrthoCamera") && !Active("Main Camera"));
		// Per stir: no texture after the first, then Mix1, Mix2 twice, Mix3 three times, Mix4
		// twice and Mix5 four times.
		string[] texture = { null, "Mix1", "Mix2", "Mix2", "Mix3", "Mix3", "Mix3", "Mix4", "Mix4", "Mix5", "Mix5", "Mix5", "Mix5" };
		foreach (string expected in texture)
		{
			Assert.Contains("sound MixingSouce", Play(Stir));
			Assert.Equal(expected, Texture("ButterSuger"));
		}
		Assert.NotEqual(0, Obj("ButterSuger").transform.eulerAngles.y);
		Play("drag Spatula 2 3");
		// Dragged far off, the spatula stays at 0.336, 1.6 instead of reaching 2, 3.
		Assert.Equal(new Vector3(0.336f, 1.6f, 0).ToString(), Obj("Spatula").transform.position.ToString());
		Get<Camera>("OrthoCamera").orthographic = false;
		Play("drag Spatula 0.2 1.55");
		Assert.Equal(new Vector3(0.2f, 1.55f, 0).ToString(), Obj("Spatula").transform.position.ToString());
		// After the drags the mixing sound has stopped, but the stirring view is still on.
		Assert.False(Get<AudioSource>("MixingSouce").isPlaying || Active("Main Camera"));
		Play(Stir, "wait 1.2");
		// One more stir ends the step and returns to the main camera.
		Assert.True(Active("Main Camera") && Get<AudioSource>("VeryGood").isPlaying && Enabled("Second") && !Enabled("First"));
	}

	[Fact]
	public void EggCracksAndVanillaAndSodaAreMixedIn()
	{
		PlayToStep(2);
		Play("button Second", "wait 3");
		Assert.True(Active("Egg") && Get<Image>("EggArrow").enabled);
		// Three swipes are not enough; the fourth cracks the egg.
		Times(3, Arrow, "wait 0.6");
		Assert.False(Active("RawEgg"));
		Play(Arrow, "wait 1");
		Assert.True(Active("RawEgg") && Get<Animation>("EggL").isPlaying && Get<AudioSource>("EggCrack").isPlaying);
		Play("wait 20");
		Assert.True(Get<ParticleSystem>("VanilaPart").isPlaying && Get<ParticleSystem>("SodaParticle").isPlaying && Active("OrthoCamera"));
		Times(14, Stir);
		Play("wait 1.2");
		// Fourteen stirs leave the step open; the fifteenth ends it.
		Assert.True(Active("OrthoCamera") && !Enabled("Third"));
		Play(Stir, "wait 1.2");
		Assert.Equal("Mix5", Texture("RawEgg"));
		Assert.True(Active("Main Camera") && Get<AudioSource>("Welldone").isPlaying && Enabled("Third") && !Enabled("Second"));
	}

	[Fact]
	public void SixSwipesScoopSixCubesOntoTheTray()
	{
		PlayToStep(3);
		Play("button Third", "wait 5.2");
		Assert.True(Get<Image>("CubeArrow").enabled);
		Times(5, Arrow, "wait 2.6");
		Transform tray = Obj("Tray").transform;
		// After five swipes Cube6 has no parent yet and Fourth stays locked.
		Assert.True(Obj("Cube5").transform.parent == tray && Obj("Cube6").transform.parent == null && !Enabled("Fourth"));
		Play(Arrow, "wait 2.6");
		Assert.True(Obj("Cube6").transform.parent == tray && Get<AudioSource>("GoodWork").isPlaying && Enabled("Fourth") && !Enabled("Third"));
	}

	[Fact]
	public void OvenTakesTheTrayAndBakesWhenTheDialIsTurned()
	{
		PlayToStep(4);
		Play("button Fourth", "wait 4", "click Oven", "wait 1.6");
		Assert.True(Active("OvenCamera") && Get<Animator>("Oven").GetBool("OvenAnim"));
		// Clicking the oven moves the tray to this spot.
		Assert.Equal(new Vector3(3.13f, 2.6f, -2.28f).ToString(), Obj("Tray").transform.position.ToString());
		Play("click Tray", "wait 4.1", "hold OvenDial 0.98");
		// Holding for 0.98 s turns the dial to 30 degrees without lighting the fire; 0.08 s more
		// lights it.
		Assert.Equal(30, Obj("OvenDial").transform.eulerAngles.x, 2);
		Assert.False(Get<ParticleSystem>("FireLight").isPlaying);
		Play("hold OvenDial 0.08");
		Assert.True(Get<ParticleSystem>("FireLight").isPlaying && Get<AudioSource>("Ovenprocess").isPlaying);
		Play("wait 20");
		Assert.True(Active("BakedTray") && !Active("Tray") && Active("Main Camera") && Get<AudioSource>("Fantastic").isPlaying);
		// Once baked, the dial is back at its resting 180 degrees.
		Assert.Equal(180, Obj("OvenDial").transform.eulerAngles.x, 2);
		Assert.True(Enabled("Fifth") && !Enabled("Fourth"));
	}

	[Fact]
	public void CreamOfTheChosenFlavourIsPipedOnSixCookies()
	{
		PlayToStep(5);
		Play("button Fifth");
		Assert.True(Active("FlavourPanel") && !Active("ButtonPanel"));
		Play("button Chocolate", "wait 1", "hold Whipping Bag 4");
		Assert.All(Enumerable.Range(1, 6), i => Assert.Equal("Chocolate", Get<Renderer>("Cream" + i).sharedMaterial.name));
		Assert.True(Get<ParticleSystem>("ChocolateCream").isPlaying && !Get<ParticleSystem>("MangoCream").isPlaying);
		// After 4 s the first cream is nearly full and the sixth has not started. Nine more
		// seconds finish all six and send the bag past x -10.
		Assert.True(Obj("Cream1").transform.localScale.x > 0.9f && Obj("Cream6").transform.localScale.x == 0);
		string heard = Play("hold Whipping Bag 9");
		Assert.True(Obj("Cream6").transform.localScale.x > 0.9f && Obj("Whipping Bag").transform.position.x < -10);
		Assert.Contains("ads: Unity Ads ad asked for", heard);
		Assert.True(Get<Animator>("Main Camera").GetBool("ShowToping"));
		// No step button stays enabled once the level ends.
		Assert.DoesNotContain("First Second Third Fourth Fifth".Split(' '), Enabled);
	}

	[Fact]
	public void EndScreenShowsItsButtonsInTurnAndReplays()
	{
		PlayToStep(5);
		// Thirteen seconds of holding covers the 4 and 9 seen in the cream test.
		Play("button Fifth", "button Mango", "wait 1", "hold Whipping Bag 13", "wait 2.4");
		Assert.True(Active("LastPanel") && Get<AudioSource>("WowWellDone").isPlaying);
		string[] buttons = { "Home", "Rate", "Replay" };
		for (int shown = 0; shown <= 3; shown++)
		{
			// One more button turns on each second, in the order Home, Rate, Replay, with none at
			// first.
			Assert.Equal(buttons.Select((b, i) => i < shown), buttons.Select(b => Get<Image>(b).enabled));
			Play("wait 1");
		}
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.examplestudio.cookiegame", Play("button Rate"));
		Play("button Replay", "wait 0.1");
		// Replay reloads level 2 with MixtureComplete cleared and step one ready.
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(!GameManager.Instance.MixtureComplete && !Active("LastPanel") && Enabled("First"));
	}

	[Fact]
	public void EscapeGoesToTheMenuAndTheNextGameStartsAtStepOne()
	{
		PlayToStep(2);
		Play("key Escape", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
		// Escape goes to the menu without quitting the application.
		Assert.False(Application.quitting);
		Assert.NotNull(Obj("MainMenu"));
		Assert.DoesNotContain("cannot be tapped", Play("button Play", "button Cookies", "wait 12", "button First"));
	}

	[Fact]
	public void LastSceneHomeClearsTheGameAndUnknownNamesDoNothing()
	{
		Play("button Play", "button Cookies", "wait 2");
		GameManager.Instance.MixtureComplete = true;
		var last = Get<LastScene>("Main Camera");
		// The capitalised name matches no action, so the level and the flag stay as they are. The
		// lower-cased one goes to level 0 and clears the flag, matching the ToLower in the level's
		// wiring.
		last.ButtonActions("Home");
		Play("wait 0.1");
		Assert.True(Application.loadedLevel == 2 && GameManager.Instance.MixtureComplete);
		last.ButtonActions("home");
		Play("wait 0.1");
		Assert.True(Application.loadedLevel == 0 && !GameManager.Instance.MixtureComplete);
	}
}
