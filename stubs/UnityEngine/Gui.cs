// Stand-in for the Unity engine, which can't be had here: immediate-mode GUI, input, screen, level
// loading, time and the log, with only the members that the game's scripts and the host use.
using System;
using System.Linq;

namespace UnityEngine {

public static class GUI {
	public static GUISkin skin;
	public delegate void WindowFunction(int id);

	public static void Label(Rect position, string text, GUIStyle style) { Draw("label", position, text, style); }

	// True in the frame of a click inside the rect (GUI y runs down, the mouse's y runs up).
	public static bool Button(Rect position, string text, GUIStyle style) {
		Draw("button", position, text, style);
		return Input.GetButtonDown("Fire1") && position.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
	}

	public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) {
		Draw("window", clientRect, text, null);
		func(id);
		return clientRect;
	}

	public static void DrawTexture(Rect position, Texture image) { Draw("texture", position, image.name, null); }

	static void Draw(string kind, Rect rect, string text, GUIStyle style) {
		Engine.Shown.Add(new Engine.Drawn { Kind = kind, Rect = rect, Text = text, Style = style?.name,
			Size = style?.fontSize ?? 0, Color = style?.normal.textColor ?? Color.white });
	}
}

public class GUISkin : Object {
	public GUIStyle[] customStyles;
	public GUIStyle GetStyle(string styleName) { return customStyles.First(s => s.name == styleName); }
}

public class GUIStyle {
	public string name;
	public int fontSize;
	public GUIStyleState normal = new GUIStyleState();
}

public class GUIStyleState {
	public Color textColor;
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch {
	public Vector2 position;
	public TouchPhase phase;
	public int tapCount;
}

// The host sets the input for each frame; the button and the touches last that frame only.
public static class Input {
	public static Vector3 mousePosition;
	internal static bool fireDown, fireUp;
	public static Touch[] touches = new Touch[0];
	public static int touchCount { get { return touches.Length; } }
	public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && fireDown; }
	public static bool GetButtonUp(string buttonName) { return buttonName == "Fire1" && fireUp; }
}

public static class Screen {
	public static int width = 960, height = 600;
}

public static class Application {
	public static string loadedLevelName { get; internal set; } = "";
	public static int targetFrameRate;

	// Takes effect at the end of the frame.
	public static void LoadLevel(string name) { Engine.levelToLoad = name; }

	public static void Quit() {
		foreach (MonoBehaviour b in Engine.All<MonoBehaviour>()) Engine.Send(b, "OnApplicationQuit");
		Engine.HasQuit = true;
	}
}

public static class Time {
	public static float timeScale = 1;
	public static float deltaTime { get; internal set; }
	public static float timeSinceLevelLoad { get; internal set; }
}

public static class Debug {
	public static void Log(object message) { Console.WriteLine(message); }
	public static void LogError(object message) { Console.Error.WriteLine(message); }
}
}
