using UnityEngine;

/// <summary>Scales layout numbers from the 800 x 480 layout to the screen.</summary>
public static class Utils {
	public static float getX(float x) {
		return x * Screen.width / 800;
	}

	public static float getY(float y) {
		return y * Screen.height / 480;
	}
}
