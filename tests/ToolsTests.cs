using UnityEngine;
using Xunit;

// the Tools rules the match rests on: angles (aim, turn range, explosion push), text lines, curves
public class ToolsTests
{
	[Fact]
	public void AnglesRunClockwiseFromUpAndTheArcGivesThePointBack()
	{
		// y grows downward: up is 0, right 90, down 180, left 270
		Assert.Equal(0f, Tools.Angle.GetAngle360(0, 0, 0, -1), 3);
		Assert.Equal(90f, Tools.Angle.GetAngle360(0, 0, 1, 0), 3);
		Assert.Equal(180f, Tools.Angle.GetAngle360(0, 0, 0, 1), 3);
		Assert.Equal(270f, Tools.Angle.GetAngle360(0, 0, -1, 0), 3);
		Assert.Equal(315f, Tools.Angle.GetAngle360(2, 2, 1, 1), 3);

		foreach (float angle in new[] { 30f, 135f, 200f, 330f }) {
			float x = Tools.Angle.GetArcX(angle, 5), y = Tools.Angle.GetArcY(angle, 5);
			Assert.Equal(angle, Tools.Angle.GetAngle360(0, 0, x, y), 3);
			Assert.Equal(5f, Tools.Angle.GetDistance(0, 0, x, y), 3);
		}

		// the shortest turn, -180..180
		Assert.Equal(20f, Tools.Angle.GetAngleChange(350, 10), 3);
		Assert.Equal(-20f, Tools.Angle.GetAngleChange(10, 350), 3);
		Assert.Equal(90f, Tools.Angle.GetAngleChange(0, 90), 3);
	}

	[Fact]
	public void TextLinesKeepEmptyLinesAndCurvesRunBetweenTheirEnds()
	{
		Assert.Equal(new[] { "a", "", "b", "c", "" }, Tools.String.GetStringLines("a\r\n\nb\rc\n"));

		Vector3 p1 = new Vector3(1, 2, 3), p2 = new Vector3(5, 0, 0), p3 = new Vector3(0, 5, 0), p4 = new Vector3(-4, 1, 7);
		Vector3 at;
		Tools.Curve.Bezier4(p1, p2, p3, p4, 0, out at);
		Assert.Equal(p1, at);
		Tools.Curve.Bezier4(p1, p2, p3, p4, 1, out at);
		Assert.Equal(p4, at);
	}
}
