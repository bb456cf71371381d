/*
 * Plays the cheesecake level through scripted commands (button, drag, tilt, wait, hold, path,
 * click, attitude, rate, key) and checks the states, positions and textures of objects, along with
 * Play's printed output. Each stage's commands live in a string array. A test replays every
 * earlier stage in order before its own checks, so the waits there are the times the later stages
 * depend on.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CheesecakeTests : GameTest
{
	/// <summary>
	/// Goes from the menu into the level, then through step one up to a click on the blender's cap;
	/// every longer route starts with this.
	/// </summary>
	static readonly string[] ToBowlInBlender = { "button Play", "button ChessCake", "wait 0.2", "button First", "wait 1.1", "click CapBlend", "wait 0.5" };
	/// <summary>
	/// Drops the bowl inside its zone and tilts briefly. Then it drags the cap to 4.2, 3.5, presses
	/// OnBlend and carries the jug over the pan.
	/// </summary>
	static readonly string[] ToJugOverPan = { "drag CookiesBowl 4.2 4.2", "tilt 0.01", "wait 0.5", "tilt 0", "wait 3", "drag CapBlend 4.2 3.5", "wait 0.5", "click OnBlend", "wait 3", "drag BlenderBody 0.5 1" };
	static readonly string[] Pour = { "tilt 0.01", "wait 2", "tilt 0", "wait 6" };
	static readonly string[] HotPlate = { "button Second", "drag PaneWithBase -1.9 2", "wait 3.1" };
	static readonly string[] Ingredients = { "button Third", "drag SugarBox2 -2 2", "drag cornstarch Box -2 2", "drag Salt -2 2", "drag SourCream -2 2", "wait 1.6" };
	static readonly string[] Filling = { "hold HandMixer 6.5", "drag ChessBowl -1.5 2", "wait 2.6" };
	static readonly string[] ToKnife = { "button Fourth", "wait 5.1" };
	/// <summary>
	/// Swipes of 100 pixels from screen point 400,300: left, right and up.
	/// </summary>
	const string Left = "path 400 300 300 300", Right = "path 400 300 500 300", Up = "path 400 300 400 400";

	static void PlayAll(params string[][] parts)
	{
		foreach (string[] part in parts) Play(part);
	}

	static readonly string[] Steps = { "First", "Second", "Third", "Fourth", "Fifth" };
	/// <summary>
	/// A step counts as tappable when its Button component is enabled.
	/// </summary>
	static bool Tappable(string step) => Get<Button>(step).enabled;

	[Fact]
	public void CrustIsBlendedAndPouredWhenTheJugIsTilted()
	{
		PlayAll(ToBowlInBlender, ToJugOverPan);
		Assert.Equal(19, Obj("CookieMix").transform.childCount);
		Vector3 jug = Obj("BlenderBody").transform.position, pan = Obj("PaneWithBase").transform.position;
		// The jug must be within 0.75 of the pan in x and above it.
		Assert.True(Mathf.Abs(jug.x - pan.x) < 0.75f && jug.y > pan.y);
		Vector3 seen = Camera.main.WorldToScreenPoint(jug);
		Assert.True(Obj("Main Camera").activeSelf && seen.x > 0 && seen.x < Screen.width && seen.y > 0 && seen.y < Screen.height);
		Play("wait 2");
		// Two seconds later the jug is upright again, before the pour.
		Assert.Equal(0, Obj("BlenderBody").transform.eulerAngles.z);
		string output = Play(Pour);
		// Compared to three decimals.
		Assert.Equal(1.13f, Obj("PanBaseCookies").transform.localScale.x, 3);
		Assert.Equal(0, Obj("BlenderBody").transform.eulerAngles.z, 3);
		Assert.True(Obj("ButtonsPanel").activeSelf && Tappable("Second") && !Tappable("First"));
		// An interstitial ad request shows up in the output once the crust is done.
		Assert.Contains("AdMob interstitial asked for", output);
	}

	[Fact]
	public void PanIsHeatedOnTheHotPlate()
	{
		PlayAll(ToBowlInBlender, ToJugOverPan, Pour);
		Play("button Second");
		Assert.True(Obj("HotPlateCamera").activeSelf && !Obj("Main Camera").activeSelf);
		Play(HotPlate);
		// Dropped at x -1.9, the pan is expected at the fire's x of -1.89.
		Assert.Equal(new Vector3(-1.89f, 2, 0), Obj("PaneWithBase").transform.position);
		Assert.True(Get<ParticleSystem>("HotPlateFire").isPlaying);
		Assert.True(Tappable("Third"));
	}

	[Fact]
	public void FillingIsMixedWhippedAndPouredIntoThePan()
	{
		PlayAll(ToBowlInBlender, ToJugOverPan, Pour, HotPlate, Ingredients);
		Assert.True(GameManagerCake.Instance.mixerStart);
		Play(Filling);
		Assert.Equal("cream5", Get<Renderer>("CreamFill").sharedMaterial.mainTexture.name);
		Assert.Equal(Vector3.one, Obj("ChessFill").transform.localScale);
		Assert.False(Obj("ChessBowl").activeSelf);
		Assert.True(Tappable("Fourth") && Obj("Main Camera").activeSelf);
	}

	[Fact]
	public void CakeIsCutDecoratedAndEnds()
	{
		PlayAll(ToBowlInBlender, ToJugOverPan, Pour, HotPlate, Ingredients, Filling, ToKnife);
		Assert.True(Obj("Knif").activeSelf && Get<Animator>("PanCake").GetBool("CakeCuting"));
		Play(Left, Right, Left, Right, Up, "wait 1.1", "button ToppingButton2");
		Assert.Equal(new[] { "Topping2" }, new[] { 1, 2, 3, 4 }.Select(i => "Topping" + i).Where(t => Obj(t).activeSelf));
		Play("drag Topping2 0.5 10.5");
		Assert.Equal(new Vector3(0.5f, 10.5f, 0), Obj("Topping2").transform.position);
		// The drag is checked again with a perspective camera. The result is compared by ToString,
		// which rounds to three decimals.
		Get<Camera>("PanCake").orthographic = false;
		Play("drag Topping2 -0.5 10.2");
		Assert.Equal(new Vector3(-0.5f, 10.2f, 0).ToString(), Obj("Topping2").transform.position.ToString());
		Play("button Clear");
		Assert.False(Obj("Topping2").activeSelf);
		Assert.Contains("Unity Ads ad asked for", Play("button Next", "wait 5.1"));
		// Home shows first; Replay and Rate follow two seconds later.
		Assert.True(Obj("Home").activeSelf && !Obj("Replay").activeSelf);
		Play("wait 2");
		Assert.True(Obj("Replay").activeSelf && Obj("Rate").activeSelf);
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.examplestudio.cheesecake", Play("button Rate"));
		Play("button Home");
		// Level 0 is the menu that Home and Escape lead back to.
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TiltReadoutTellsTheGyroAttitudeZAndSpinsWithTheRate()
	{
		PlayAll(ToBowlInBlender);
		Play("drag CookiesBowl 4.2 4.2", "attitude 0.5 0 -0.3 1", "wait 0.1");
		// A negative attitude z gives the negative message along with its value.
		Assert.Equal("gyro is negitive with value of -0.3", Get<Text>("GyroText").text);
		Play("attitude -0.5 0 0.2 1", "rate 0 0 1", "wait 0.02");
		Assert.Equal("gyro is positive with value of 0.2", Get<Text>("GyroText").text);
		Assert.Equal(10, Obj("MobileImage").transform.eulerAngles.z, 3);
	}

	[Fact]
	public void EscapeGoesBackToTheMenuAndTheNextCakeWaitsForStepOne()
	{
		Play(ToBowlInBlender);
		Play("key Escape");
		Assert.Equal(0, Application.loadedLevel);
		// Back in the level without pressing First, a click on the cap plays no cap sound.
		Assert.DoesNotContain("sound BlenderCap", Play("button Play", "button ChessCake", "wait 0.2", "click CapBlend"));
	}

	[Fact]
	public void DraggedItemsDropOnlyInsideTheirZoneAndElseSnapBack()
	{
		PlayAll(ToBowlInBlender);
		// Both drops land just outside the zone, one below and one to the right, and both snap
		// back to the bowl's start at 6.5, 1.
		Play("drag CookiesBowl 4.2 3.43", "drag CookiesBowl 5.01 4.2");
		Assert.Equal(new Vector3(6.5f, 1, 0), Obj("CookiesBowl").transform.position);
		Play("drag CookiesBowl 4.2 4.2");
		// A drop inside the zone settles at a fixed spot and removes the DragCakes component.
		Assert.Equal(new Vector3(3.493666f, 3.79f, 0), Obj("CookiesBowl").transform.position);
		Assert.Null(Get<DragCakes>("CookiesBowl"));
	}

	[Fact]
	public void OnlyTheCurrentStepButtonIsTappableAndHighlighted()
	{
		Play("button Play2", "wait 0.1");
		Assert.Equal(new[] { true, false, false, false, false }, Steps.Select(Tappable));
		// Only the first step's Active highlight is on.
		Assert.Equal(new[] { true, false, false, false, false }, Steps.Select(step => Get<Image>(step + "Active").enabled));
		Assert.True(Get<Animator>("FirstAnimator").GetBool("play"));
		// Tapping a step that is not current prints a refusal instead of starting it.
		Assert.Contains("Second cannot be tapped", Play("button Second"));
	}

	[Fact]
	public void MixerWhipsOnlyAfterTheIngredientsThroughFiveStagesOfHeldTime()
	{
		PlayAll(ToBowlInBlender, ToJugOverPan, Pour, HotPlate);
		Play("button Third", "hold HandMixer 1");
		// Held before any ingredient is in, the mixer leaves no texture.
		Assert.Null(Get<Renderer>("CreamFill").sharedMaterial.mainTexture);
		// Skip(1) leaves out the Third press already made.
		Play(Ingredients.Skip(1).ToArray());
		Play("hold HandMixer 0.5");
		// Counting only held seconds: 0.5 gives cream1, 1.5 gives cream2, and 3.5 gives cream4
		// with BowlSugar hidden. At 5.5 the bowl moves to 2.5, 2, 0.5 and becomes draggable.
		Assert.Equal("cream1", Get<Renderer>("CreamFill").sharedMaterial.mainTexture.name);
		Play("wait 1", "hold HandMixer 1");
		Assert.Equal("cream2", Get<Renderer>("CreamFill").sharedMaterial.mainTexture.name);
		Play("hold HandMixer 2");
		Assert.Equal("cream4", Get<Renderer>("CreamFill").sharedMaterial.mainTexture.name);
		Assert.False(Obj("BowlSugar").activeSelf);
		Assert.Null(Get<DragCakes>("ChessBowl"));
		Play("hold HandMixer 2");
		Assert.Equal(new Vector3(2.5f, 2, 0.5f), Obj("ChessBowl").transform.position);
		Assert.NotNull(Get<DragCakes>("ChessBowl"));
	}

	[Fact]
	public void KnifeCountsFourSideSwipesAndThePanLiftsOnce()
	{
		PlayAll(ToBowlInBlender, ToJugOverPan, Pour, HotPlate, Ingredients, Filling, ToKnife);
		// Vertical and diagonal swipes and a click on the knife do not count, so after Left,
		// Right, Left only three side swipes are in.
		Play("path 400 300 400 200", Up, "path 400 300 500 400", "click Knif", Left, Right, Left);
		Assert.False(Obj("UpArrow").activeSelf);
		Play(Right);
		// The fourth side swipe shows the up arrow.
		Assert.True(Obj("UpArrow").activeSelf);
		Assert.DoesNotContain("sound swipe", Play(Left));
		Assert.Contains("sound swipe", Play(Up));
		// Only the first up swipe plays the swipe sound, and a side swipe after the fourth plays
		// none.
		Assert.DoesNotContain("sound swipe", Play(Up));
	}
}
