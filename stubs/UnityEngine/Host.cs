// Stand-in for the Unity 3.x engine's player loop. This is the host-facing part: the program that runs
// the game (example/, tests/) registers scenes, sets input, presses buttons, runs frames and reads the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; public int after; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static int pendingLevel = -1;
		internal static bool building, quit;
		static List<Routine> routines = new List<Routine>();
		static List<GUIItem> frame = new List<GUIItem>();
		static float fixedTime;
		static int frameCount;
		static string pressLabel;
		static Vector2? pressPoint;
		static string lastPrinted;

		public static IList<GUIItem> LastFrame { get; private set; } = new List<GUIItem>();
		// True once Application.Quit was called.
		public static bool Quitting { get { return quit; } }

		// Scenes are numbered in the order they are added; build creates the scene's objects.
		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		// What the scripts log or open; the same line twice in a row is printed once, as the console collapses it.
		public static Action<string> Output = Console.WriteLine;
		internal static void Print(string line)
		{
			if (line != lastPrinted) Output(line);
			lastPrinted = line;
		}

		// Opens a scene as a new run (after Application.Quit too).
		public static void Load(string scene)
		{
			quit = false;
			Application.LoadLevel(scene);
			Frame();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Time.fixedDeltaTime) && !quit; i++) Frame();
		}

		// Presses the button with this label (or at this point) in the next frame; false when no button took it.
		public static bool Click(string label) { pressLabel = label; return Pressed(); }
		public static bool Press(float x, float y) { pressPoint = new Vector2(x, y); return Pressed(); }
		static bool Pressed()
		{
			Frame();
			bool taken = pressLabel == null && pressPoint == null;
			pressLabel = null;
			pressPoint = null;
			Frame();
			return taken;
		}

		public static void Key(string name) { Input.keysDown.Add(name); Frame(); Frame(); }
		public static void Touch(float seconds)
		{
			Input.touchCount = 1;
			Run(Math.Max(seconds, Time.fixedDeltaTime));
			Input.touchCount = 0;
			Frame();
		}
		public static void Swipe(float dx)
		{
			Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
			Input.mouseDown = true;
			Frame();
			Input.mousePosition = Input.mousePosition + new Vector3(dx, 0, 0);
			Input.mouseUp = true;
			Frame();
		}
		public static void Background()
		{
			foreach (MonoBehaviour s in Scripts()) Call(s, "OnApplicationPause", true);
			Frame();
		}

		internal static bool Record(GUIItem item)
		{
			frame.Add(item);
			if (item.kind != "Button" || !item.enabled) return false;
			bool hit = pressLabel != null ? item.Answers(pressLabel) : pressPoint != null && item.rect != null && item.rect.Value.Contains(pressPoint.Value);
			if (hit)
			{
				pressLabel = null;
				pressPoint = null;
			}
			return hit;
		}

		// One frame: scene load, Awake, Start, FixedUpdate steps with physics, Update, coroutines, OnGUI, Destroy.
		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			if (pendingLevel >= 0) LoadNow();
			foreach (MonoBehaviour s in Scripts())
				if (s.enabled && !s.started && Awake(s))
				{
					s.started = true;
					Call(s, "Start");
				}
			for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime - 1e-5f; fixedTime -= Time.fixedDeltaTime)
			{
				float delta = Time.deltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour s in Running()) Call(s, "FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.deltaTime = delta;
			}
			foreach (MonoBehaviour s in Running()) Call(s, "Update");
			foreach (Routine r in routines.ToArray())
				if (r.owner.destroyed) routines.Remove(r);
				else if (frameCount > r.after && Time.time >= r.until) Resume(r);
			frame = new List<GUIItem>();
			foreach (MonoBehaviour s in Running())
			{
				GUI.Reset();
				Call(s, "OnGUI");
			}
			LastFrame = frame;
			foreach (Object o in destroyQueue.ToArray()) Remove(o);
			destroyQueue.Clear();
			Input.keysDown.Clear();
			Input.mouseDown = Input.mouseUp = false;
		}

		static void LoadNow()
		{
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear();
			routines.Clear();
			destroyQueue.Clear();
			Physics.Reset();
			Application.loadedLevel = pendingLevel;
			Application.loadedLevelName = scenes[pendingLevel].Key;
			Time.timeSinceLevelLoad = 0;
			pendingLevel = -1;
			building = true;
			scenes[Application.loadedLevel].Value();
			building = false;
			foreach (MonoBehaviour s in Scripts()) Awake(s);
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			return objects.ToArray().SelectMany(o => o.components.ToArray()).OfType<MonoBehaviour>();
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			return Scripts().Where(s => s.enabled && s.started && s.gameObject.active && !s.destroyed);
		}

		// Awake once, when the script's object is active.
		internal static bool Awake(MonoBehaviour s)
		{
			if (!s.awoken && s.gameObject.active && !s.destroyed)
			{
				s.awoken = true;
				Call(s, "Awake");
			}
			return s.awoken && s.gameObject.active && !s.destroyed;
		}

		internal static void Awake(GameObject o)
		{
			foreach (Component c in o.components.ToArray())
				if (c is MonoBehaviour) Awake((MonoBehaviour)c);
			foreach (Transform child in o.transform.children.ToArray()) Awake(child.gameObject);
		}

		static void Remove(Object o)
		{
			o.destroyed = true;
			if (o is Component) { ((Component)o).gameObject.components.Remove((Component)o); return; }
			GameObject g = (GameObject)o;
			objects.Remove(g);
			foreach (Component k in g.components) k.destroyed = true;
			foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
		}

		// Sends a message to every script of the object, enabled or not (trigger messages).
		internal static void Send(GameObject o, string method, object arg)
		{
			foreach (Component c in o.components.ToArray())
				if (c is MonoBehaviour) Call((MonoBehaviour)c, method, arg);
		}

		// Methods are found by name, public or not; an exception is logged and the frame goes on.
		static void Call(MonoBehaviour s, string name, object arg = null)
		{
			MethodInfo m = s.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try
			{
				object result = m.Invoke(s, m.GetParameters().Length == 0 ? null : new object[] { arg });
				if (result is IEnumerator) StartCoroutine(s, (IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + s.GetType().Name + "." + name);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine();
			r.owner = owner;
			r.body = body;
			routines.Add(r);
			Resume(r);
			return new Coroutine();
		}

		// Runs to the next yield: null and WWW resume next frame, WaitForSeconds after that much scaled time.
		static void Resume(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message + " in " + r.owner.GetType().Name + " coroutine");
				more = false;
			}
			if (!more) { routines.Remove(r); return; }
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.after = frameCount;
			r.until = wait == null ? 0 : Time.time + wait.seconds - 1e-4f;
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
			return null;
		}
	}
}
