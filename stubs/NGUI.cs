// Stand-ins for NGUI's widgets, a Unity UI add-on that no registry serves: only the members that the
// game's scripts and the example call. Nothing is drawn. Compiled with the game, as NGUI's source is.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public Color color;
}

public class TypewriterEffect : MonoBehaviour
{
	public bool mReset;
}

public class UIEventListener : MonoBehaviour
{
	public Callback<GameObject> onClick;

	/// <summary>
	/// The object's listener, added when it has none.
	/// </summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
		{
			listener = go.AddComponent<UIEventListener>();
		}
		return listener;
	}
}
