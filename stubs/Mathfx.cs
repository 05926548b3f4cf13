// Stands in for the outside Mathfx helper; written from its caller, NoUtil.Shake.
using System;

public class Mathfx
{
	/// <summary>
	/// Three |sin| humps that shrink as t runs from 0 to 1; 0 at both ends.
	/// </summary>
	public static float Bounce(float t)
	{
		return (float)(Math.Abs(Math.Sin(t * Math.PI * 3)) * (1 - t));
	}
}
