// Part of the plain Unity engine stand-in (not Unity): the host's side (Engine) and the frame loop, time, input,
// screen, levels, player prefs and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>The host's side: levels, frames, input and the log. Used by the start and the tests.</summary>
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal class Repeat { public MonoBehaviour owner; public string method; public float next, rate; }
		internal static List<Repeat> invokes = new List<Repeat>();
		internal static Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 } };
		static List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		internal static string pendingLevel;
		internal static int frame;
		static float fixedTime;
		static GameObject dragged;

		public static List<string> log = new List<string>();
		public static Vector3 mousePosition;
		public static bool[] mouseHeld = new bool[3];
		public static List<Touch> touches = new List<Touch>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed && !g.transform.root.gameObject.prefab).ToList(); }

		public static void AddLayer(string name, int layer) { layers[name] = layer; }
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }
		public static void SetDataPath(string path) { Application.dataPath = path; }
		public static void SetPrefsFile(string path) { PlayerPrefs.file = path; PlayerPrefs.values = null; }
		public static void Seed(int seed) { Random.rng = new System.Random(seed); }

		/// <summary>Keeps the object out of the scene, as a prefab asset that Instantiate clones.</summary>
		public static GameObject Prefab(GameObject go) { go.prefab = true; return go; }

		public static void Register(string name, Action build) { levels.Add(new KeyValuePair<string, Action>(name, build)); }
		public static int LevelIndex(string name) { return levels.FindIndex(l => l.Key == name); }
		internal static string LevelName(int index) { return index >= 0 && index < levels.Count ? levels[index].Key : null; }

		/// <summary>Clears everything but the registered levels: scene, time, input, log.</summary>
		public static void Reset() {
			Clear();
			levels.Clear();
			log.Clear();
			Time.time = Time.unscaledTime = Time.timeSinceLevelLoad = 0; Time.timeScale = 1; fixedTime = 0;
			mousePosition = Vector3.zero; mouseHeld = new bool[3]; touches.Clear(); axes.Clear();
			Input.Next(); Input.Next();
			Application.loadedLevel = -1; Application.loadedLevelName = null;
			SetScreen(800, 480);
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.dataPath = Path.Combine(AppContext.BaseDirectory, "Data");
			GUI.skin = null;
		}
		static void Clear() {
			foreach (GameObject g in objects) { g.components.ForEach(OnDestroy); g.destroyed = true; g.components.ForEach(c => c.destroyed = true); }
			objects.Clear(); destroys.Clear(); routines.Clear(); invokes.Clear(); Physics.Clear(); pendingLevel = null; dragged = null;
		}

		/// <summary>Clears the scene and builds the named level at once.</summary>
		public static void Load(string name) {
			int index = LevelIndex(name);
			if (index < 0) { Debug.LogError("Level '" + name + "' is not registered"); return; }
			Clear();
			Application.loadedLevel = index; Application.loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
			levels[index].Value();
		}

		/// <summary>Runs for the given real seconds in frames of 1/60 s.</summary>
		public static void Run(float seconds) { for (int n = (int)Math.Round(seconds * 60); n > 0; n--) Step(); }

		/// <summary>One frame of the given real length: the input fed so far, fixed steps, callbacks, end of frame.</summary>
		public static void Step(float seconds = 1f / 60) {
			frame++;
			Input.Next();
			touches.Clear(); axes.Clear();
			Time.unscaledTime += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime; Time.timeSinceLevelLoad += Time.deltaTime;
			List<MonoBehaviour> all = Behaviours();
			// Awake runs here, in the next frame, for objects made since the last frame. Unity
			// calls Awake as soon as the component is added to an active object.
			foreach (MonoBehaviour b in all) Wake(b);
			foreach (MonoBehaviour b in all.Where(b => b.isActiveAndEnabled && !b.started)) { b.started = true; Call(b, "Start"); }
			float delta = Time.deltaTime;
			for (fixedTime += delta; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime) {
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour b in Behaviours().Where(b => b.started && b.isActiveAndEnabled)) Call(b, "FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = delta;
			MouseEvents();
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started && b.isActiveAndEnabled)) Call(b, "Update");
			foreach (Coroutine r in routines.ToList())
				if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (frame >= r.resumeFrame && Time.time + 1e-4f >= r.resumeTime) Resume(r);
			foreach (Repeat r in invokes.ToList())
				if (r.owner.destroyed) invokes.Remove(r);
				else if (r.owner.gameObject.activeInHierarchy && Time.time + 1e-4f >= r.next) { r.next += r.rate; Invoke(r.owner, FindMethod(r.owner.GetType(), r.method), null); }
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started && b.isActiveAndEnabled)) Call(b, "OnGUI");
			foreach (KeyValuePair<Object, float> d in destroys.ToList())
				if (d.Value <= Time.time + 1e-4f) { destroys.Remove(d); Kill(d.Key); }
			if (pendingLevel != null) Load(pendingLevel);
		}

		static List<MonoBehaviour> Behaviours() { return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }
		static void Wake(MonoBehaviour b) { if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); } }
		static void Call(MonoBehaviour b, string name) { if (!b.destroyed) { MethodInfo m = FindMethod(b.GetType(), name); if (m != null && m.GetParameters().Length == 0) Invoke(b, m, null); } }

		static void MouseEvents() {
			RaycastHit hit;
			if (Input.GetMouseButtonDown(0)) {
				Camera cam = Camera.main;
				dragged = cam && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit) ? hit.collider.gameObject : null;
				if (dragged) dragged.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			} else if (Input.GetMouseButton(0) && dragged) dragged.SendMessage("OnMouseDrag", SendMessageOptions.DontRequireReceiver);
			else dragged = null;
		}

		static void Kill(Object o) {
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if (g == null) { OnDestroy(o); o.destroyed = true; ((Component)o).gameObject.components.Remove((Component)o); return; }
			foreach (Transform t in g.transform.children.ToList()) Kill(t.gameObject);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			g.components.ForEach(OnDestroy);
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
			objects.Remove(g);
		}

		/// <summary>Unity's OnDestroy, for a behaviour that has woken.</summary>
		static void OnDestroy(Object o) { MonoBehaviour b = o as MonoBehaviour; if (b != null && b.awoken) Call(b, "OnDestroy"); }

		internal static MethodInfo FindMethod(Type t, string name) {
			for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				if (m != null) return m;
			}
			return null;
		}
		/// <summary>Calls a script method; an exception is logged and the frame goes on, as in Unity.</summary>
		internal static object Invoke(MonoBehaviour b, MethodInfo m, object[] args) {
			try { return m.Invoke(b, args); }
			catch (TargetInvocationException e) { Debug.LogError(b.GetType().Name + "." + m.Name + ": " + e.InnerException); }
			catch (Exception e) { Debug.LogError(b.GetType().Name + "." + m.Name + ": " + e); }
			return null;
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine r = new Coroutine { owner = owner, routine = routine };
			if (routine != null) { routines.Add(r); Resume(r); }
			return r;
		}
		static void Resume(Coroutine r) {
			bool more;
			try { more = r.routine.MoveNext(); } catch (Exception e) { Debug.LogError(r.owner.GetType().Name + " coroutine: " + e); more = false; }
			if (!more) { routines.Remove(r); return; }
			WaitForSeconds w = r.routine.Current as WaitForSeconds;
			r.resumeFrame = frame + 1;
			r.resumeTime = w == null ? 0 : Time.time + w.seconds;
		}

		/// <summary>Instantiate: copies the object with its children and components into the scene, active.</summary>
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, null, map);
			foreach (KeyValuePair<Object, Object> p in map.Where(p => p.Key is Component).ToList())
				for (Type t = p.Key.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (f.IsNotSerialized || (!f.IsPublic && t.Assembly != typeof(Object).Assembly && !f.IsDefined(typeof(SerializeField)))) continue;
						f.SetValue(p.Value, Remap(f.GetValue(p.Key), map));
					}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (MonoBehaviour b in copy.GetComponentsInChildren<MonoBehaviour>()) Wake(b);
			return copy;
		}
		static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map) {
			// A clone's root is always active in this stub. Unity's Instantiate keeps the
			// original's active state, so an inactive prefab gives an inactive copy.
			GameObject c = new GameObject(parent == null ? g.name + "(Clone)" : g.name) { tag = g.tag, layer = g.layer, active = parent == null || g.active };
			map[g] = c;
			map[g.transform] = c.transform;
			if (parent != null) c.transform.SetParent(parent);
			foreach (Component comp in g.components.Where(x => !(x is Transform))) map[comp] = c.Attach(comp.GetType());
			foreach (Transform child in g.transform.children) CopyTree(child.gameObject, c.transform, map);
			return c;
		}
		static object Remap(object value, Dictionary<Object, Object> map) {
			Object o = value as Object;
			Object mapped;
			if ((object)o != null && map.TryGetValue(o, out mapped)) return mapped;
			Array a = value as Array;
			if (a == null) return value;
			Array copy = (Array)a.Clone();
			for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
			return copy;
		}
	}

	public class SerializeField : Attribute { }

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
		public static float time { get; internal set; }
		internal static float unscaledTime { get; set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Screen {
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 480;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch {
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input {
		static bool[] held = new bool[3], was = new bool[3];
		static List<Touch> frameTouches = new List<Touch>();
		static Dictionary<string, float> frameAxes = new Dictionary<string, float>();
		public static Vector3 mousePosition { get; private set; }
		internal static void Next() {
			was = held; held = (bool[])Engine.mouseHeld.Clone();
			mousePosition = Engine.mousePosition;
			frameTouches = Engine.touches.ToList();
			frameAxes = new Dictionary<string, float>(Engine.axes);
		}
		public static bool GetMouseButtonDown(int button) { return held[button] && !was[button]; }
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonUp(int button) { return !held[button] && was[button]; }
		public static int touchCount { get { return frameTouches.Count; } }
		public static Touch GetTouch(int index) { return frameTouches[index]; }
		/// <summary>
		/// An axis with no value this frame reads 0 in this stub. Unity throws for an axis name
		/// that is not set up in its input settings.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return frameAxes.TryGetValue(axisName, out v) ? v : 0; }
	}

	public enum RuntimePlatform { WindowsEditor, OSXEditor, LinuxPlayer, WindowsPlayer, Android, IPhonePlayer }

	public static class Application {
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
		public static string dataPath { get; internal set; } = Path.Combine(AppContext.BaseDirectory, "Data");
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		/// <summary>
		/// An index outside the registered levels gives a null name, so nothing loads and nothing
		/// is logged. Unity logs an error.
		/// </summary>
		public static void LoadLevel(int index) { Engine.pendingLevel = Engine.LevelName(index); }
		/// <summary>
		/// Writes the file at once from Png.Blank at the screen size times superSize. Unity
		/// captures the rendered frame instead.
		/// </summary>
		public static void CaptureScreenshot(string filename, int superSize) {
			File.WriteAllBytes(filename, Png.Blank(Screen.width * Math.Max(1, superSize), Screen.height * Math.Max(1, superSize)));
		}
	}

	public static class PlayerPrefs {
		internal static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		internal static Dictionary<string, int> values;
		static Dictionary<string, int> Values {
			get {
				if (values == null) values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				return values;
			}
		}
		public static int GetInt(string key, int defaultValue = 0) { int v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		/// <summary>
		/// Each SetInt rewrites the whole file at once, and only ints are kept. Unity holds changes
		/// in memory until PlayerPrefs.Save or quit.
		/// </summary>
		public static void SetInt(string key, int value) {
			Values[key] = value;
			File.WriteAllLines(file, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Debug {
		/// <summary>
		/// Log and LogError only append to Engine.log. Unity writes to the console.
		/// </summary>
		public static void Log(object message) { Engine.log.Add(message + ""); }
		public static void LogError(object message) { Engine.log.Add("Error: " + message); }
		/// <summary>
		/// The Draw calls do nothing in this stub. Unity draws the lines in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
