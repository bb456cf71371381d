/*
 * Plays strokes in the running game and checks the shape name recognised for each.
 */
using Xunit;

public class GestureTests : GameTest
{
	static string Shape(string stroke)
	{
		Play(stroke);
		return GameManager.Instance.gestureShapName;
	}

	[Fact]
	public void StrokesAreNamedByShapeAndDirectionWhateverTheirSizeAndStart()
	{
		// Reaches the level through the menu first, so each Shape call then reads the name the
		// GameManager singleton holds after that stroke.
		Play("button Play", "button Cookies", "wait 0.2");
		Assert.Equal("circle", Shape("circle 400 300 60"));
		Assert.Equal("RCircle", Shape("circle 200 150 -25"));
		Assert.Equal("diamond", Shape("path 340 300 400 240 460 300 400 360 340 300"));
		Assert.Equal("arrow", Shape("path 300 360 400 300 300 240"));
		Assert.Equal("arrow", Shape("path 100 100 150 200 200 100"));
		Assert.Equal("", Shape("path 400 300 401 300"));
		Assert.Equal("", Shape("path 100 300 500 300"));
		Assert.Equal("", Shape("path 100 300 200 400 300 300 400 400 500 300"));
	}
}
