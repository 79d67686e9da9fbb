using UnityEngine;

/// <summary>
/// Scales a value given on the 800x480 design screen to the real screen, the rule that the level
/// picker writes out in its own getX and getY.
/// </summary>
public class Utils
{
	public static float getX (float valX)
	{
		return valX * Screen.width / 800.0f;
	}

	public static float getY (float valY)
	{
		return valY * Screen.height / 480.0f;
	}
}
