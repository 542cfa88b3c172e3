using UnityEngine;

public class UIResolutionSet {
	// The pages were laid out for a 16:9 screen.
	public static float newPosX(float Value)
	{
		return Value*((float)Screen.width/Screen.height)/(16f/9f);
	}
}
