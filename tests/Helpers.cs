/*
 * Checks helpers from NoUtil, NoTime and NoXML by calling them with fixed inputs and comparing
 * against values worked out by hand. The NoTime test also reads the text those calls log,
 * collected in mOut. Vector3 results go through Assert.Equal, which uses the tolerant Vector3
 * equality, so float rounding below about 1e-5 still passes.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// NoUtil, NoTime and NoXML on the cases their comments name.
/// </summary>
public class Helpers : Play
{
	[Fact]
	public void NoUtilSeparatesThousandsAndBlendsColours()
	{
		Assert.Equal("1,234,567", NoUtil.GetComaSeperatedValue("1234567"));
		Assert.Equal("123", NoUtil.GetComaSeperatedValue("123"));
		// Green 128 of 255 comes out as 128 / 255, about 0.502.
		Assert.Equal(0.502f, NoUtil.GetColor(255, 128, 0, 255).g, 3);
		Color[] colors = { new Color(0f, 0f, 0f, 1f), new Color(1f, 1f, 1f, 1f), new Color(1f, 0f, 0f, 1f) };
		// With three colours, 0.25 is expected to land halfway from black to white, so green is
		// 0.5.
		Assert.Equal(0.5f, NoUtil.GetColor(colors, 0.25f).g, 3);
		// Blend positions below 0 or above 1 are expected to give the end colours.
		Assert.Equal(colors[0], NoUtil.GetColor(colors, -1f));
		Assert.Equal(colors[2], NoUtil.GetColor(colors, 1f));
		Assert.Equal(colors[2], NoUtil.GetColor(colors, 1.2f));
	}

	[Fact]
	public void NoUtilRulesHoldOnTheirNamedCases()
	{
		Assert.Equal("1", NoUtil.GetFloatString(1.99f, 0));
		Assert.Equal("1.23", NoUtil.GetFloatString(1.2345f, 2));
		Assert.Equal("12", NoUtil.GetFloatString(12f, 2));
		// 256 is 1 << 8, and the inverse is its bitwise complement.
		Assert.Equal(256, NoUtil.GetMask(8));
		Assert.Equal(~256, NoUtil.GetMaskInverse(256));
		// Sorting the result must give 0 to 4 exactly, so every index appears once, in any order.
		Assert.Equal(new[] { 0, 1, 2, 3, 4 }, System.Linq.Enumerable.OrderBy(NoUtil.GetRandomIndexes(5), i => i));
		Assert.Empty(NoUtil.GetRandomIndexes(0));
		Vector3 forward = new Vector3(0f, 0f, 1f);
		Assert.Equal(1, NoUtil.GetSide(forward, Vector3.zero, new Vector3(1f, 0f, 1f), Vector3.up));
		Assert.Equal(-1, NoUtil.GetSide(forward, Vector3.zero, new Vector3(-1f, 0f, 1f), Vector3.up));
		Assert.Equal(0, NoUtil.GetSide(forward, Vector3.zero, forward, Vector3.up));
		Vector3 fall = new Vector3(1f, -2f, 0f);
		Assert.Equal(new Vector3(1f, 0f, 0f), NoUtil.GetGroundSlideVelocity(Vector3.up, fall));
		Assert.Equal(new Vector3(1f, 2f, 0f), NoUtil.GetGroundSlideVelocity(Vector3.up, fall, 1f));
		Assert.Equal(Vector3.down, NoUtil.GetGroundDownSlopeNormal(new Vector3(1f, 0f, 0f)));
		Assert.Equal(Vector3.zero, NoUtil.GetGroundDownSlopeNormal(Vector3.up));
		// Turning +x by 90 degrees about up gives -z. With q = AngleAxis(90, up), the stub's
		// rotation sum is (1,0,0) + (0,0,-1) + (-1,0,0) = (0,0,-1).
		Assert.Equal(new Vector3(0f, 0f, -1f), NoUtil.RotateVector(90f, new Vector3(1f, 0f, 0f), Vector3.up));
		Quaternion upright = NoUtil.OrientToGround(Vector3.up, Vector3.up, new Vector3(1f, 0f, 0f));
		Assert.Equal(Vector3.up, upright * Vector3.up);
		NoUtil.InitMobileDefaults();
		Assert.Equal(-1, Application.targetFrameRate);
	}

	[Fact]
	public void ShakeStartsAndEndsAtTheBasePosition()
	{
		Transform t = new GameObject("Shaken").transform;
		Vector3 basePos = new Vector3(1f, 2f, 3f);
		NoUtil.Shake(1f, 1f, 1f, 0f, t, basePos);
		Assert.Equal(basePos, t.position);
		// With only the first amount non-zero, the transform must leave the base while keeping its
		// y.
		NoUtil.Shake(1f, 0f, 0f, 0.5f, t, basePos);
		Assert.NotEqual(basePos, t.position);
		Assert.Equal(basePos.y, t.position.y);
	}

	[Fact]
	public void TimeSplitsIntoUnitsAndLogsOnOneLine()
	{
		NoTime time = new NoTime(1, 2, 3, 4, 0, 0);
		// One hour, two minutes, three seconds and four tenths add up to 3600 + 120 + 3 + 0.4 =
		// 3723.4 seconds.
		Assert.Equal(3723.4f, NoTime.GetFloat(time), 3);
		Assert.Equal(90f, NoTime.GetFloat(new NoTime(0, 0, 90, 0, 0, 0)));
		NoTime split = NoTime.GetTime(3723.4f);
		Assert.Equal(new[] { 1, 2, 3 }, new[] { split.mHours, split.mMinutes, split.mSeconds });
		// 3723.4 is not exact in a float, so the tenths may come out as 3 or 4.
		Assert.InRange(split.mTenths, 3, 4);
		Assert.Equal(-1, NoTime.GetTime(-61f).mMinutes);
		NoTime.Log(time);
		Assert.Contains("H:1 M:2 S:3 T:4 H:0 T:0", mOut.ToString());
	}

	[Fact]
	public void XmlReadsTheFirstMatchAndRefusesMalformedText()
	{
		System.Xml.XmlDocument xml = NoXML.GetXml("<belts><belt>white</belt><belt>yellow</belt></belts>");
		Assert.Equal("white", NoXML.GetXmlNodeString("belt", xml));
		Assert.Equal(2, NoXML.GetXmlNodeList("belt", xml).Count);
		Assert.Equal(string.Empty, NoXML.GetXmlNodeString("sash", xml));
		Assert.False(NoXML.IsTagInXML("sash", xml));
		// An unclosed tag is expected to give null rather than throw.
		Assert.Null(NoXML.GetXml("<belts>"));
	}
}
