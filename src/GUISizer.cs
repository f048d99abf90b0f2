using UnityEngine;

/// <summary>
/// Every layout is written for a virtual screen of WIDTH x HEIGHT. Between BeginGUI and EndGUI the
/// controls are scaled to fit the real screen and pinned to the side that BeginGUI names; outside
/// them a rect is in real screen pixels.
/// </summary>
[System.Serializable]
public class GUISizer : MonoBehaviour {

	public const float WIDTH	= 960;
	public const float HEIGHT	= 600;

	public enum PositionDef { MIDDLE_TOP, MIDDLE_BOTTOM, LEFT_BOTTOM, RIGHT_BOTTOM, BUTTON_LEFT, BUTTON_RIGHT,
		centerTop = MIDDLE_TOP, bottomLeft = LEFT_BOTTOM, bottomRight = RIGHT_BOTTOM }

	// Per position: x, y, width and height on the virtual screen, then the share of the real
	// screen's spare width and height that lies left of and above a group pinned there.
	static readonly float[,] places = {
		{ 380,  10, 200, 50, 0.5f, 0 },
		{ 380, 440, 200, 50, 0.5f, 1 },
		{  10, 440, 200, 50, 0, 1 },
		{ 600, 440, 200, 50, 1, 1 },
		{  10, 400, 100, 50, 0, 1 },
		{ 830, 400, 100, 50, 1, 1 },
	};

	static float scale = 1, left, top;

	[System.Serializable]
	public class GUIParams {
		public float x, y, width, height;
		public string text;

		public GUIParams(float x, float y, float width, float height, string text) {
			this.x = x; this.y = y; this.width = width; this.height = height; this.text = text;
		}

		public GUIParams(PositionDef position, string text) : this(places[(int)position, 0], places[(int)position, 1],
			places[(int)position, 2], places[(int)position, 3], text) { }
	}

	public static void BeginGUI(PositionDef side) {
		scale	= System.Math.Min(Screen.width / WIDTH, Screen.height / HEIGHT);
		left	= (Screen.width - WIDTH * scale) * places[(int)side, 4];
		top		= (Screen.height - HEIGHT * scale) * places[(int)side, 5];
	}

	public static void EndGUI() {
		scale	= 1;
		left	= top = 0;
	}

	// The control's rect on the real screen, moved by dx, dy and resized by dw, dh virtual pixels.
	static Rect Place(GUIParams p, float dx, float dy, float dw, float dh) {
		return new Rect(left + (p.x + dx) * scale, top + (p.y + dy) * scale, (p.width + dw) * scale, (p.height + dh) * scale);
	}

	public static void MakeLabel(GUIParams p, string styleName) {
		GUI.Label(Place(p, 0, 0, 0, 0), p.text, GUI.skin.GetStyle(styleName));
	}

	// The shadow is drawn first, shadowOffset away, then the text over it; the style keeps its colour.
	public static void MakeLabelWithShadow(GUIParams p, GUIStyle style, float dx, float dy, Color textColor, Color shadowColor, Vector2 shadowOffset) {
		Color own = style.normal.textColor;
		style.normal.textColor = shadowColor;
		GUI.Label(Place(p, dx + shadowOffset.x, dy + shadowOffset.y, 0, 0), p.text, style);
		style.normal.textColor = textColor;
		GUI.Label(Place(p, dx, dy, 0, 0), p.text, style);
		style.normal.textColor = own;
	}

	public static bool ButtonPressed(GUIParams p, float dx = 0, float dy = 0, float dw = 0, float dh = 0, GUIStyle style = null) {
		return GUI.Button(Place(p, dx, dy, dw, dh), p.text, style);
	}

	public static Rect MakeWindow(GUIParams p, int id, GUI.WindowFunction func) {
		return GUI.Window(id, Place(p, 0, 0, 0, 0), func, p.text);
	}

	public static void MakeTexture(GUIParams p, Texture texture) {
		GUI.DrawTexture(Place(p, 0, 0, 0, 0), texture);
	}
}
