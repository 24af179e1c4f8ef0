// Stand-in for the Unity engine (not Unity itself): the player loop and the host's side of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// What the host (the example or a test) does: register scenes, set the screen, feed input,
	// run frames and read what was drawn and what happened.
	public static class Host
	{
		/// <summary>
		/// Each frame advances a fixed 1/60 s times timeScale here; in Unity, deltaTime is the real
		/// time the last frame took.
		/// </summary>
		public const float FrameSeconds = 1f / 60f;
		internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static Vector2? click;
		internal static readonly List<(Vector2 position, int frames)> touches = new List<(Vector2, int)>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Vector2 look;

		public static TextWriter Out = Console.Out;
		public static TextWriter Log = Console.Error;
		public static readonly List<string> Events = new List<string>();
		public static readonly List<Exception> Errors = new List<Exception>();
		public static List<GuiCall> Drawn = new List<GuiCall>();
		public static bool QuitRequested;

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void Register(int level, Action build) { scenes[level] = build; }
		public static void Load(int level) { Engine.LoadNow(level); }
		public static void Click(float x, float y) { click = new Vector2(x, y); }
		public static void Touch(float x, float y, int frames = 1) { touches.Add((new Vector2(x, Screen.height - y), frames)); }
		public static void Key(KeyCode key) { keys.Add(key); }
		public static void Look(float dx, float dy) { look = new Vector2(dx, dy); }

		public static IEnumerable<GameObject> Objects() { return Engine.objects.Where(g => g.activeInHierarchy).ToList(); }

		public static void Frames(int count)
		{
			for (int i = 0; i < count && !QuitRequested; i++) Engine.Frame();
		}

		public static void Event(string line)
		{
			Events.Add(line);
			if (Out != null) Out.WriteLine(line);
		}

		// Back to a fresh start, as a new run of the player: no scene, time at 0, prefs read back
		// from the last Save.
		public static void Reset()
		{
			Engine.Clear();
			Time.time = 0f; Time.timeScale = 1f; Time.deltaTime = 0f;
			AudioListener.volume = 1f;
			PlayerPrefs.Reload();
			click = null; touches.Clear(); keys.Clear(); look = Vector2.zero;
			Events.Clear(); Errors.Clear(); Drawn = new List<GuiCall>();
			QuitRequested = false;
		}
	}

	internal static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static List<(MonoBehaviour target, string method, float due, long seq)> invokes = new List<(MonoBehaviour, string, float, long)>();
		static List<Coroutine> routines = new List<Coroutine>();
		static List<(Object target, float due)> destroys = new List<(Object, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static long sequence;
		static bool loading;
		internal static int frame;
		internal static int? pendingLevel;

		internal static void Clear()
		{
			foreach (var go in objects) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
			objects = new List<GameObject>(); scripts = new List<MonoBehaviour>();
			invokes.Clear(); routines.Clear(); destroys.Clear(); ignored.Clear();
			pendingLevel = null;
		}

		internal static void LoadNow(int level)
		{
			Action build;
			if (!Host.scenes.TryGetValue(level, out build)) throw new ArgumentException("No scene registered as " + level);
			Clear();
			loading = true;
			try { build(); } finally { loading = false; }
			Application.loadedLevel = level;
			foreach (var script in scripts.ToList()) Awake(script);
			Host.Event("scene loaded: " + level);
		}

		internal static void Added(MonoBehaviour script)
		{
			scripts.Add(script);
			if (!loading) Awake(script);
		}

		static bool Runs(MonoBehaviour s) { return !s.destroyed && s.enabled && s.gameObject.activeInHierarchy; }

		static void Awake(MonoBehaviour s)
		{
			if (s.awoken || s.destroyed || !s.gameObject.activeInHierarchy) return;
			s.awoken = true;
			Call(s, "Awake");
		}

		internal static MethodInfo Method(Type type, string name)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found)) return found;
			for (var t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return methods[(type, name)] = found;
		}

		internal static void Call(MonoBehaviour s, string name, object argument = null)
		{
			var m = Method(s.GetType(), name);
			if (m == null) return;
			try
			{
				var result = m.Invoke(s, m.GetParameters().Length == 0 ? null : new[] { argument });
				var routine = result as IEnumerator;
				if (routine != null) StartCoroutine(s, routine);
			}
			catch (TargetInvocationException e)
			{
				// As the engine does: the exception goes to the log and the loop goes on.
				Host.Errors.Add(e.InnerException);
				Debug.Log(e.InnerException);
			}
		}

		internal static void Frame()
		{
			frame++;
			Time.deltaTime = Host.FrameSeconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			foreach (var s in scripts.ToList()) Awake(s);
			foreach (var s in scripts.ToList())
				if (Runs(s) && !s.started) { s.started = true; Call(s, "Start"); }
			foreach (var s in scripts.ToList())
				if (Runs(s) && s.started) Call(s, "Update");
			// Physics steps once per frame here, after every Update; Unity steps physics in fixed
			// timesteps before Update.
			Physics.Step(Time.deltaTime);
			RunInvokes();
			RunCoroutines();
			GUI.BeginFrame(Host.click);
			foreach (var s in scripts.ToList())
				if (Runs(s) && s.started) { GUI.BeginScript(); Call(s, "OnGUI"); }
			Host.Drawn = GUI.calls;
			RunDestroys();
			Host.click = null; Host.keys.Clear(); Host.look = Vector2.zero;
			if (pendingLevel.HasValue) { int level = pendingLevel.Value; LoadNow(level); }
		}

		internal static void Invoke(MonoBehaviour target, string method, float delay)
		{
			invokes.Add((target, method, Time.time + delay, sequence++));
		}

		internal static bool IsInvoking(MonoBehaviour target, string method)
		{
			return invokes.Any(i => i.target == target && i.method == method);
		}

		static void RunInvokes()
		{
			var due = invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ThenBy(i => i.seq).ToList();
			if (due.Count == 0) return;
			invokes = invokes.Where(i => i.due > Time.time).ToList();
			foreach (var i in due)
				if (!i.target.destroyed) Call(i.target, i.method);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner) { routines.RemoveAll(c => c.owner == owner); }

		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Host.Errors.Add(e); Debug.Log(e); more = false; }
			routines.Remove(c);
			if (!more) return;
			var wait = c.routine.Current as WaitForSeconds;
			// Any yielded value other than WaitForSeconds, a nested coroutine included, waits one
			// frame here; Unity waits for a yielded coroutine to finish.
			c.resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
			c.readyFrame = frame + 1;
			routines.Add(c);
		}

		static void RunCoroutines()
		{
			foreach (var c in routines.ToList())
			{
				if (!routines.Contains(c)) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { routines.Remove(c); continue; }
				if (frame >= c.readyFrame && Time.time >= c.resumeAt) Step(c);
			}
		}

		internal static void Destroy(Object target, float delay)
		{
			if (target != null) destroys.Add((target, Time.time + delay));
		}

		static void RunDestroys()
		{
			var due = destroys.Where(d => d.due <= Time.time).ToList();
			if (due.Count == 0) return;
			destroys = destroys.Where(d => d.due > Time.time).ToList();
			foreach (var d in due)
			{
				var go = d.target as GameObject;
				if (go != null) Remove(go);
				else if (d.target is Component) { d.target.destroyed = true; ((Component)d.target).gameObject.components.Remove((Component)d.target); }
			}
			objects.RemoveAll(g => g.destroyed);
			scripts.RemoveAll(s => s.destroyed);
			invokes.RemoveAll(i => i.target.destroyed);
			routines.RemoveAll(c => c.owner.destroyed);
		}

		static void Remove(GameObject go)
		{
			go.destroyed = true;
			foreach (var c in go.components) c.destroyed = true;
			foreach (var child in go.transform.children.ToList()) Remove(child.gameObject);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		internal static void IgnoreCollision(Collider a, Collider b, bool ignore)
		{
			if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); }
			else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
		}

		internal static bool Ignored(Collider a, Collider b) { return ignored.Contains((a, b)); }

		// Instantiate: the object, its children and components; references inside the copy that
		// pointed into the original point at the copy.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			bool wasLoading = loading;
			loading = true;
			var copy = CloneTree(source, null, map);
			loading = wasLoading;
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (var made in map.Values.OfType<Component>()) Remap(made, map);
			foreach (var script in map.Values.OfType<MonoBehaviour>()) if (!loading) Awake(script);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name) { tag = source.tag, layer = source.layer };
			copy.SetActive(source.activeSelf);
			map[source] = copy; map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (var c in source.components.Where(c => !(c is Transform)).ToList())
			{
				var made = (Component)c.CloneShallow();
				copy.Attach(made);
				map[c] = made;
			}
			foreach (var child in source.transform.children.ToList()) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void Remap(Component made, Dictionary<Object, Object> map)
		{
			for (var t = made.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var value = f.GetValue(made) as Object;
					Object replacement;
					if (!ReferenceEquals(value, null) && map.TryGetValue(value, out replacement)) f.SetValue(made, replacement);
				}
		}

		internal static IEnumerable<Collider> Colliders()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed);
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		public static int loadedLevel;

		public static RuntimePlatform platform
		{
			// Only the three desktop players come out here, picked from the host OS; Unity reports
			// the platform it actually runs on, such as Android.
			get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
		}

		// Takes effect at the end of the frame, as in the engine.
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		/// <summary>
		/// Here Quit only sets QuitRequested, which Host.Frames checks before each frame, and
		/// records an event; Unity closes the player.
		/// </summary>
		public static void Quit() { Host.QuitRequested = true; Host.Event("quit"); }
		/// <summary>
		/// Only records the URL; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Host.Event("open URL: " + url); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		static List<Touch> current = new List<Touch>();

		internal static void BeginFrame()
		{
			current = Host.touches.Select(t => new Touch { position = t.position }).ToList();
			for (int i = Host.touches.Count - 1; i >= 0; i--)
			{
				var t = Host.touches[i];
				if (t.frames <= 1) Host.touches.RemoveAt(i); else Host.touches[i] = (t.position, t.frames - 1);
			}
		}

		// A typed key is pressed and released within one frame.
		public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return Host.keys.Contains(key); }
		public static int touchCount { get { return current.Count; } }
		public static Touch GetTouch(int index) { return current[index]; }

		public static float GetAxis(string axisName)
		{
			// Unknown axis names give 0 here, while Unity throws an ArgumentException for an axis
			// that is not set up.
			if (axisName == "Mouse X") return Host.look.x;
			if (axisName == "Mouse Y") return Host.look.y;
			return 0f;
		}
	}

	// Kept in memory; Save writes them to a file in the working folder, read back at the next start.
	public static class PlayerPrefs
	{
		const string FileName = "playerprefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FileName))
					foreach (var line in File.ReadAllLines(FileName))
					{
						var part = line.Split('\t');
						if (part.Length == 3) values[part[0]] = part[1] == "int" ? (object)int.Parse(part[2]) : part[2];
					}
				return values;
			}
		}

		public static int GetInt(string key) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static string GetString(string key) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		internal static void Reload() { values = null; }

		public static void Save()
		{
			File.WriteAllLines(FileName, Values.OrderBy(v => v.Key).Select(v => v.Key + "\t" + (v.Value is int ? "int" : "string") + "\t" + v.Value));
		}

		public static IEnumerable<KeyValuePair<string, object>> All() { return Values.OrderBy(v => v.Key); }
	}

	// Reads the blank placeholder PNGs that ship in Resources/ beside the build.
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file) || !systemTypeInstance.IsAssignableFrom(typeof(Texture2D))) return null;
			var header = new byte[24];
			using (var stream = File.OpenRead(file)) stream.ReadExactly(header, 0, 24);
			int width = (header[16] << 24) | (header[17] << 16) | (header[18] << 8) | header[19];
			int height = (header[20] << 24) | (header[21] << 16) | (header[22] << 8) | header[23];
			return new Texture2D(width, height) { name = path };
		}
	}

	public static class Debug
	{
		public static void Log(object message) { if (Host.Log != null) Host.Log.WriteLine(message); }
		/// <summary>
		/// Empty here; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

	public static class Handheld
	{
		/// <summary>
		/// Both do nothing here; Unity shows an activity indicator on phones.
		/// </summary>
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
	}

	// Opens a class of the same full name in this process and calls its methods by name.
	public class AndroidJavaObject
	{
		readonly object instance;

		public AndroidJavaObject(string className, params object[] args)
		{
			var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null);
			if (type == null) throw new InvalidOperationException("Java class not found: " + className);
			instance = Activator.CreateInstance(type, args);
		}

		public void Call(string methodName, params object[] args) { Call<object>(methodName, args); }

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			return (ReturnType)instance.GetType().GetMethod(methodName).Invoke(instance, args);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
