// Stand-in for the NGUI interface plugin: a label's text, a sprite, and the interface's sound
// volume. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISprite : MonoBehaviour { }

public static class NGUITools {
	public static float soundVolume = 1f;
}
