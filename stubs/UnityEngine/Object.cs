// Stand-in for the Unity 3.x engine (UnityEngine): objects, components and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			if ((object)obj != null) Host.destroyQueue.Add(obj);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here, and passing a component throws
			// InvalidCastException, while Unity also clones a component together with its game
			// object.
			GameObject clone = ((GameObject)original).Clone(null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Host.Awake(clone);
			return clone;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		void Attach(Component c) { c.gameObject = this; components.Add(c); }

		public Component AddComponent(Type type)
		{
			if (type == typeof(Rigidbody) && GetComponent(type) != null)
			{
				Debug.LogError("Can't add component 'Rigidbody' to " + name + " because such a component is already added to the game object!");
				return null;
			}
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (c is MonoBehaviour)
			{
				Serializer.FillEmpty(c);
				if (!Host.building) Host.Awake(this);
			}
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Host.FindType(className)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		// Active objects only, as in Unity.
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// An undefined tag simply finds nothing in this stub, while Unity throws an exception
			// for a tag that is not defined.
			return Host.objects.FindAll(o => o.active && !o.destroyed && o.tag == tag).ToArray();
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject c = new GameObject(name);
			c.tag = tag;
			c.active = active;
			c.transform.rotation = transform.rotation;
			c.transform.parent = parent;
			c.transform.localPosition = transform.localPosition;
			foreach (Component k in components)
				if (!(k is Transform) && !k.destroyed)
					c.Attach(k.Copy());
			foreach (Transform child in transform.children)
				child.gameObject.Clone(c.transform);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		/// <summary>
		/// This is a shallow copy, so arrays and other reference fields stay shared with the
		/// original, while Unity copies serialized data and remaps references within the cloned
		/// hierarchy.
		/// </summary>
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	// Position is world; children keep their offset to the parent (rotation does not move them).
	public class Transform : Component
	{
		Vector3 local;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Quaternion rotation;
		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public void Rotate(float x, float y, float z) { Rotate(x, y, z, Space.Self); }
		/// <summary>
		/// relativeTo is ignored, and the angles are only added to the Euler values, while Unity
		/// composes quaternion rotations in the chosen space.
		/// </summary>
		public void Rotate(float x, float y, float z, Space relativeTo)
		{
			Vector3 e = rotation.eulerAngles;
			rotation = Quaternion.Euler(e.x + x, e.y + y, e.z + z);
		}
		public Transform GetChild(int index) { return children[index]; }
		public int GetChildCount() { return children.Count; }
		/// <summary>
		/// Only direct children are matched by exact name, while Unity also accepts a path such as
		/// "a/b".
		/// </summary>
		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class Coroutine { }
	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Unity's serializer: a script's public GUIStyle, string and array fields are never null.
	static class Serializer
	{
		internal static void FillEmpty(Component script)
		{
			foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.GetValue(script) != null) continue;
				if (f.FieldType == typeof(GUIStyle)) f.SetValue(script, new GUIStyle());
				else if (f.FieldType == typeof(string)) f.SetValue(script, "");
				else if (f.FieldType.IsArray) f.SetValue(script, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
		}
	}
}
