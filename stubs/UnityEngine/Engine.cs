// Stand-in for the Unity engine's player loop, which can't be had here. Not one of Unity's names:
// the host calls it to register its scene builder, set the input, run frames and read what the
// last OnGUI pass drew. A frame is 1/30 s of scaled time: Start, physics and triggers, sounds (unscaled),
// Update, invokes, coroutines, OnGUI, then destroys and a pending level load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public static class Engine {
	public class Drawn {
		public string Kind, Text, Style;
		public Rect Rect;
		public int Size;
		public Color Color;
	}

	// Makes the named scene's objects; it runs after Application.LoadLevel has cleared the old ones.
	public static Action<string> BuildScene = name => { };
	public static readonly List<Drawn> Shown = new List<Drawn>();
	public static bool HasQuit;
	public static IEnumerable<GameObject> Objects { get { return scene; } }

	internal static readonly List<GameObject> scene = new List<GameObject>();
	internal static string levelToLoad;
	static readonly List<MonoBehaviour> waking = new List<MonoBehaviour>(), unstarted = new List<MonoBehaviour>();
	static readonly List<Coroutine> routines = new List<Coroutine>();
	static readonly List<(MonoBehaviour owner, string method, float at, float rate)> invokes = new List<(MonoBehaviour, string, float, float)>();
	static readonly List<(Object target, float at)> doomed = new List<(Object, float)>();
	static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
	static int holding, frameCount;

	// A prefab stays outside the scene: no messages, and Find doesn't see it.
	public static GameObject Prefab(string name) { return new GameObject(name, true); }

	public static void Run(float seconds) {
		for (int i = 0; i < Math.Round(seconds * 30) && !HasQuit; i++) Frame();
	}

	// The mouse pressed at pixel (x, y), from the bottom left, for one frame and released the next.
	public static void Click(float x, float y) {
		Input.mousePosition = new Vector3(x, y, 0);
		Input.fireDown = true;
		Frame();
		Input.fireUp = true;
		Frame();
	}

	// A double tap ending at pixel (x, y).
	public static void Tap(float x, float y) {
		foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended }) {
			Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase, tapCount = 2 } };
			Frame();
		}
	}

	public static void Frame() {
		frameCount++;
		Time.deltaTime = Time.timeScale / 30;
		Time.timeSinceLevelLoad += Time.deltaTime;
		foreach (MonoBehaviour b in unstarted.ToArray())
			if (b.enabled && b.gameObject.activeSelf) {
				unstarted.Remove(b);
				Send(b, "Start");
			}
		Physics.Step();
		foreach (AudioSource a in All<AudioSource>().Where(a => a.isPlaying)) a.time += 1f / 30;
		foreach (MonoBehaviour b in Live()) Send(b, "Update");
		foreach (var call in invokes.ToArray())
			if (call.owner.destroyed) invokes.Remove(call);
			else if (Time.timeSinceLevelLoad >= call.at) {
				invokes.Remove(call);
				if (call.rate > 0) invokes.Add((call.owner, call.method, call.at + call.rate, call.rate));
				Send(call.owner, call.method);
			}
		foreach (Coroutine c in routines.ToArray())
			if (c.owner.destroyed) routines.Remove(c);
			else if (c.frame < frameCount && (c.wait is null || c.wait is float at && Time.timeSinceLevelLoad >= at || c.wait is Coroutine k && k.done))
				Step(c);
		Shown.Clear();
		foreach (MonoBehaviour b in Live()) Send(b, "OnGUI");
		Input.fireDown = Input.fireUp = false;
		Input.touches = new Touch[0];
		foreach (var d in doomed.ToArray())
			if (Time.timeSinceLevelLoad >= d.at) {
				doomed.Remove(d);
				Kill(d.target);
			}
		if (levelToLoad != null) Load();
	}

	static IEnumerable<MonoBehaviour> Live() { return All<MonoBehaviour>().Where(b => b.enabled); }

	internal static List<T> All<T>() where T : Component {
		return scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToList();
	}

	static void Load() {
		foreach (GameObject g in scene.ToArray()) Kill(g);
		routines.Clear();
		invokes.Clear();
		doomed.Clear();
		unstarted.Clear();
		Application.loadedLevelName = levelToLoad;
		levelToLoad = null;
		Time.timeSinceLevelLoad = 0;
		Hold(() => BuildScene(Application.loadedLevelName));
	}

	// Behaviours that come into being inside hold (a scene being built, a clone) get Main and Awake
	// once it is done, so that they can find each other.
	internal static void Hold(Action build) {
		holding++;
		build();
		if (--holding > 0) return;
		MonoBehaviour[] woken = waking.ToArray();
		waking.Clear();
		foreach (MonoBehaviour b in woken) Wake(b);
	}

	internal static void Created(Component c) {
		if (!(c is MonoBehaviour b) || b.gameObject.prefab) return;
		if (holding > 0) waking.Add(b);
		else Wake(b);
	}

	static void Wake(MonoBehaviour b) {
		Send(b, "Main");
		Send(b, "Awake");
		unstarted.Add(b);
	}

	// Calls the named message if the behaviour has it; one that returns an IEnumerator runs as a
	// coroutine.
	internal static void Send(MonoBehaviour b, string message, params object[] args) {
		if (!methods.TryGetValue((b.GetType(), message), out MethodInfo m))
			methods[(b.GetType(), message)] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m != null && m.Invoke(b, args) is IEnumerator routine) StartCoroutine(b, routine);
	}

	internal static void SendAll(GameObject g, string message, params object[] args) {
		foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray()) Send(b, message, args);
	}

	internal static void Invoke(MonoBehaviour owner, string method, float time, float rate) {
		invokes.Add((owner, method, Time.timeSinceLevelLoad + time, rate));
	}

	// Runs to the first yield at once; null waits a frame, WaitForSeconds scaled time, a Coroutine
	// its end.
	internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
		Coroutine c = new Coroutine { routine = routine, owner = owner };
		Step(c);
		return c;
	}

	static void Step(Coroutine c) {
		routines.Remove(c);
		if (!c.routine.MoveNext()) {
			c.done = true;
			return;
		}
		c.wait = c.routine.Current is WaitForSeconds w ? Time.timeSinceLevelLoad + w.seconds : c.routine.Current;
		c.frame = frameCount;
		routines.Add(c);
	}

	internal static void Destroy(Object target, float delay) {
		if (!(target is null)) doomed.Add((target, Time.timeSinceLevelLoad + delay));
	}

	static void Kill(Object target) {
		if (target.destroyed) return;
		target.destroyed = true;
		if (target is Component c) c.gameObject.components.Remove(c);
		if (!(target is GameObject g)) return;
		foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
		foreach (Component k in g.components) k.destroyed = true;
		g.transform.parent = null;
		scene.Remove(g);
	}
}
}
