/*
 * Builds Colors from 0–255 channel values by dividing each by 255, so RGB(255, 128, 0) gives
 * roughly (1, 0.502, 0, 1).
 */
using UnityEngine;
using UnityEngine.UI;
public static class Colors 
{
	public static Color RGBA(float r, float g, float b, float a)
	{
		return new Color ((r/255.0f), (g/255.0f), (b/255.0f), (a/255.0f));
	}

	public static Color RGB(float r, float g, float b)
	{
		return new Color ((r/255.0f), (g/255.0f), (b/255.0f), 1);
	}

	public static Color Alpha(this Color color, float a)
	{ 
		return new Color (color.r, color.g, color.b, (a/255.0f)); 
	}
}
