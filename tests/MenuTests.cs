/*
 * Drives the main menu through the test player and checks its music, delayed intro, selection
 * screen, loading bar, buttons, quitting and idle animations against timed wait steps.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuOpensWithMusicAndIntroThreeSecondsLater()
	{
		// Waits on either side of the three-second mark, so the intro flag is seen off and then
		// on.
		Play("wait 2.9");
		Assert.True(Get<AudioSource>("Bg").isPlaying);
		Assert.False(Get<Animator>("Intro").GetBool("Play"));
		Play("wait 0.2");
		Assert.True(Get<Animator>("Intro").GetBool("Play"));
	}

	[Fact]
	public void PlayShowsSelectionAndTheIconsWobbleInTurn()
	{
		Play("button Play", "wait 1");
		Assert.True(Obj("SelectionScreen").activeSelf);
		Assert.True(Get<Animator>("SelectionScreen").GetBool("Select"));
		// eulerAngles reports -10 as 350, so each icon swings between 350 and 10, one second
		// behind the other.
		Assert.Equal(350, Obj("Cookies").transform.eulerAngles.z, 0);
		Play("wait 1");
		Assert.Equal(350, Obj("ChessCake").transform.eulerAngles.z, 0);
		Play("wait 1");
		Assert.Equal(10, Obj("Cookies").transform.eulerAngles.z, 0);
		Play("wait 1");
		Assert.Equal(10, Obj("ChessCake").transform.eulerAngles.z, 0);
		Play("wait 1");
		Assert.Equal(350, Obj("Cookies").transform.eulerAngles.z, 0);
	}

	[Fact]
	public void ChoosingAGameShowsTheLoadingBarFillingToOneThenTheLevel()
	{
		Play("button Play", "button Cookies");
		Assert.True(Obj("LoadingScreen").activeSelf);
		Image bar = Get<Image>("FillBar");
		var fills = new List<float> { bar.fillAmount };
		// Samples the fill once per frame until another level loads, so the list holds the start
		// value and each later step.
		while (Application.loadedLevel == 0)
		{
			Player.Frame();
			fills.Add(bar.fillAmount);
		}
		Assert.Equal(new[] { 0.25f, 0.5f, 0.75f, 0.9f, 1f }, fills);
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotNull(Obj("GestureRe"));
		Assert.Null(Obj("SelectionScreen"));
	}

	[Fact]
	public void MoreOpensTheAddress()
	{
		Assert.Contains("open https://play.google.com/store/apps/developer?id=ExampleStudio", Play("button More"));
	}

	[Fact]
	public void EscapeQuits()
	{
		Play("key Escape");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void SecondPlayButtonSoundsAndLoadsTheNextLevel()
	{
		string output = Play("button Play2");
		Assert.Contains("sound PlaySound", output);
		Assert.Contains("level 1 grannyOptamized", output);
	}

	[Fact]
	public void MusicPlaysOnAcrossLevelLoads()
	{
		Play("wait 0.1");
		AudioSource music = Get<AudioSource>("Bg");
		string output = Play("button Play2", "wait 1", "key Escape", "wait 0.1");
		// The same instance still playing, with no new Bg sound, shows the music outlived the
		// level changes without restarting.
		Assert.Same(music, Get<AudioSource>("Bg"));
		Assert.True(music.isPlaying);
		Assert.DoesNotContain("sound Bg", output);
	}

	[Fact]
	public void MovingPartsTurnTweenScrollAndWave()
	{
		// Snapshots are taken before time passes and compared at the end to show that the clouds
		// and water moved.
		string clouds = Play("show Clouds"), water = Play("show Water");
		Play("wait 2.1");
		Assert.Equal(20, Obj("Play").transform.eulerAngles.z, 3);
		Assert.Equal(45, Obj("Sun").transform.eulerAngles.z, 3);
		Assert.Null(Get<iTween>("Sun"));
		// The Sun has no iTween at 2.1 seconds but has one by 4.1.
		Play("wait 2");
		Assert.NotNull(Get<iTween>("Sun"));
		Assert.NotEqual(clouds, Play("show Clouds"));
		Assert.NotEqual(water, Play("show Water"));
	}
}
