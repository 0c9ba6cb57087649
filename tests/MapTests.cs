/*
 * Presses the map's buttons and reads image16's bounds after each press. Zoom keeps the point
 * under the centre fixed. Pans clamp the map so it always covers the viewport.
 */
using System.Drawing;
using System.Windows.Forms;
using Dbasic;
using Xunit;

namespace Persia.Tests
{
/// <summary>
/// The map's rules: the viewport is x 0..240, y 35..255 and its centre is (120, 145).
/// </summary>
public class MapTests
{
/// <summary>
/// Clicks button and returns the map's bounds after that click.
/// </summary>
private static Rectangle Press(b4p p, string button)
{
	Program.Click(p, button);
	return Program.Get<Control>(p, "_image16").Bounds;
}

[Fact]
public void Zoom_DoublesAndHalvesAroundTheCentre_WithinItsCaps()
{
	Program.Run(p =>
	{
		Program.Click(p, "_mapshow");
		// At the smallest size, zooming out changes nothing.
		Assert.Equal(new Rectangle(0, 35, 240, 220), Press(p, "_zoomout"));
		// Doubling around (120, 145) gives a width of 480 with left 120-240=-120, and a height of
		// 440 with top 145-220=-75.
		Assert.Equal(new Rectangle(-120, -75, 480, 440), Press(p, "_zoomin"));
		Press(p, "_zoomin");
		Rectangle most = Press(p, "_zoomin");
		Assert.Equal(new Size(1920, 1760), most.Size);
		// Three doublings reach 1920x1760, and a fourth zoom in changes nothing.
		Assert.Equal(most, Press(p, "_zoomin"));
		Press(p, "_zoomout");
		Press(p, "_zoomout");
		Assert.Equal(new Rectangle(0, 35, 240, 220), Press(p, "_zoomout"));
	});
}

[Fact]
public void Pan_MovesAtMostOneHundred_AndNeverUncoversTheViewport()
{
	Program.Run(p =>
	{
		Program.Click(p, "_mapshow");
		foreach (string button in new string[] { "_right", "_left", "_up", "_down" })
			Assert.Equal(new Rectangle(0, 35, 240, 220), Press(p, button));
		Press(p, "_zoomin");
		// Left stays at or above 240-480=-240, so the pans go -120, -220, then -240.
		Assert.Equal(-220, Press(p, "_right").Left);
		Assert.Equal(-240, Press(p, "_right").Left);
		Assert.Equal(-240, Press(p, "_right").Left);
		Assert.Equal(-140, Press(p, "_left").Left);
		Press(p, "_left");
		Assert.Equal(0, Press(p, "_left").Left);
		Assert.Equal(0, Press(p, "_left").Left);
		Assert.Equal(25, Press(p, "_up").Top);
		Assert.Equal(35, Press(p, "_up").Top);
		Assert.Equal(35, Press(p, "_up").Top);
		Assert.Equal(-65, Press(p, "_down").Top);
		Press(p, "_down");
		// The bottom edge stays at 255, so top stays at or above 255-440=-185.
		Assert.Equal(-185, Press(p, "_down").Top);
		Assert.Equal(-185, Press(p, "_down").Top);
	});
}

[Fact]
public void ZoomOut_PullsAnUncoveredEdgeBackToTheViewport()
{
	Program.Run(p =>
	{
		Program.Click(p, "_mapshow");
		Press(p, "_zoomin");
		Assert.Equal(new Rectangle(-360, -295, 960, 880), Press(p, "_zoomin"));
		for (int i = 0; i < 5; i++)
			Press(p, "_right");
		Assert.Equal(-720, Program.Get<Control>(p, "_image16").Left);
		// Halving around x 120 would give left 120-(120+720)/2=-300. That is pulled back to
		// 240-480=-240. Top becomes 145-440/2=-75.
		Assert.Equal(new Rectangle(-240, -75, 480, 440), Press(p, "_zoomout"));
	});
}
}
}
