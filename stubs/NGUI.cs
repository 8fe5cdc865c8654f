// Stand-in for the NGUI widgets that src drives: state only, nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = string.Empty;
	public float alpha = 1;
	public Color color = Color.white;
}

public class UISprite : MonoBehaviour {
	public string spriteName = string.Empty;
	public float alpha = 1;
}

public class UIButton : MonoBehaviour {
	public bool isEnabled = true;
}

public static class NGUITools {
	// Both ends included.
	public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}
