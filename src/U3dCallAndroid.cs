using UnityEngine;

/// <summary>
/// The game's C# side of its Android bridge.
/// </summary>
public class U3dCallAndroid
{
	/// <summary>
	/// Asks the Android activity whether this is the game's own, valid package.
	/// </summary>
	public static bool isValidPackage()
	{
		AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		return activity.Call<bool>("isValidPackage");
	}
}
