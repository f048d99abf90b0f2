// Stand-in for the Unity engine, which can't be had here: objects, game objects, components and
// behaviours, with only the members that the game's scripts and the host use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

#pragma warning disable 660, 661
public class Object {
	public string name;
	internal bool destroyed;

	// A destroyed object tests false and equals null, as in Unity.
	public static implicit operator bool(Object o) { return !Gone(o); }
	public static bool operator ==(Object a, Object b) { return Gone(a) ? Gone(b) : (object)a == b; }
	public static bool operator !=(Object a, Object b) { return !(a == b); }
	static bool Gone(Object o) { return o is null || o.destroyed; }

	// Takes effect at the end of the frame, or t seconds later.
	public static void Destroy(Object obj, float t = 0) { Engine.Destroy(obj, t); }

	/// <summary>
	/// The original is cast to GameObject, so passing a component throws here, unlike Unity, which
	/// clones the component's object and returns the copied component.
	/// </summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		GameObject clone = null;
		Engine.Hold(() => {
			clone = ((GameObject)original).Clone(true);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
		});
		return clone;
	}

	public static Object[] FindObjectsOfType(Type type) {
		return Engine.scene.Where(g => g.activeSelf)
			.SelectMany<GameObject, Object>(g => type == typeof(GameObject) ? new Object[] { g } : g.components.Where(type.IsInstanceOfType)).ToArray();
	}
}
#pragma warning restore 660, 661

public class GameObject : Object {
	public string tag = "Untagged";
	public Transform transform;
	internal readonly List<Component> components = new List<Component>();
	internal readonly bool prefab;

	public GameObject(string name) : this(name, false) { }

	internal GameObject(string name, bool prefab) {
		this.name = name;
		this.prefab = prefab;
		transform = new Transform();
		transform.gameObject = this;
		components.Add(transform);
		if (!prefab) Engine.scene.Add(this);
	}

	public GameObject gameObject { get { return this; } }
	public bool activeSelf { get; private set; } = true;
	public void SetActive(bool value) { activeSelf = value; }

	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	public Collider collider { get { return GetComponent<Collider>(); } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	public Camera camera { get { return GetComponent<Camera>(); } }

	// "/name" finds an active object at the root of the scene.
	public static GameObject Find(string name) {
		// Only the object's name is compared, unlike Unity, where slashes inside the name form a
		// hierarchy path.
		bool root = name.StartsWith("/");
		return Engine.scene.FirstOrDefault(g => g.activeSelf && g.name == name.TrimStart('/') && (!root || g.transform.parent is null));
	}

	public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
	public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

	public Component GetComponentInChildren(Type type) {
		// Inactive children are searched too, unlike Unity's default, which skips them.
		return GetComponent(type) ?? transform.children.Select(t => t.gameObject.GetComponentInChildren(type)).FirstOrDefault(c => !(c is null));
	}

	public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
	public Component AddComponent(string className) { return AddComponent(Type.GetType("UnityEngine." + className)); }

	Component AddComponent(Type type) {
		// A ConstantForce needs a Rigidbody, so it brings one.
		if (type == typeof(ConstantForce) && !rigidbody) AddComponent(typeof(Rigidbody));
		return Attach((Component)Activator.CreateInstance(type));
	}

	Component Attach(Component c) {
		c.gameObject = this;
		c.destroyed = false;
		components.Add(c);
		Engine.Created(c);
		return c;
	}

	// Copies the object with its components, their field values and its children, into the scene.
	internal GameObject Clone(bool root) {
		GameObject g = new GameObject(root ? name + "(Clone)" : name);
		g.tag = tag;
		g.activeSelf = activeSelf;
		g.transform.localPosition = transform.localPosition;
		g.transform.localRotation = transform.localRotation;
		g.transform.localScale = transform.localScale;
		foreach (Component c in components)
			if (!(c is Transform)) g.Attach(c.Copy());
		foreach (Transform child in transform.children)
			child.gameObject.Clone(false).transform.parent = g.transform;
		return g;
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } }
	public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	public ConstantForce constantForce { get { return gameObject.GetComponent<ConstantForce>(); } }

	public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
	public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }
	/// <summary>
	/// A shallow field copy: references keep pointing at the original's objects, unlike Unity's
	/// Instantiate, which points references inside the cloned hierarchy at the clones.
	/// </summary>
	internal Component Copy() { return (Component)MemberwiseClone(); }
}

public class Transform : Component {
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 localScale = Vector3.one;
	internal readonly List<Transform> children = new List<Transform>();
	Transform parentTransform;

	public Transform parent {
		get { return parentTransform; }
		// Local position, rotation and scale are kept, so the world pose changes, unlike Unity's
		// parent setter, which keeps the world pose.
		set {
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
		}
	}

	public Vector3 position {
		get { return parentTransform is null ? localPosition : parentTransform.TransformPoint(localPosition); }
		set { localPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint(value); }
	}

	public Quaternion rotation {
		get { return parentTransform is null ? localRotation : parentTransform.rotation * localRotation; }
		set { localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
	}

	public Vector3 up { get { return rotation * Vector3.up; } }

	public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }

	public Vector3 TransformPoint(Vector3 point) {
		Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
		return parentTransform is null ? p : parentTransform.TransformPoint(p);
	}

	Vector3 InverseTransformPoint(Vector3 point) {
		Vector3 p = Quaternion.Inverse(localRotation) * ((parentTransform is null ? point : parentTransform.InverseTransformPoint(point)) - localPosition);
		return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
	}

	public void LookAt(Transform target, Vector3 worldUp) { rotation = Quaternion.LookRotation(target.position - position, worldUp); }
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

	// A repeatRate of 0 calls the method once.
	public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Invoke(this, methodName, time, repeatRate); }
}

public class Coroutine {
	internal IEnumerator routine;
	internal MonoBehaviour owner;
	internal object wait;
	internal int frame;
	internal bool done;
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}
}
