// Stand-in for the Unity engine's player loop: object registry, lifecycle messages, SendMessage,
// coroutines, Destroy, Instantiate and scene loading through the host's loaders.
// The host (example/ or a test) registers scenes and calls Frame(). Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Every scene object (not prefab assets), in creation order.</summary>
		public static readonly List<GameObject> Objects = new List<GameObject>();
		/// <summary>The scene loaders by name; their order is the build's level index.</summary>
		public static readonly List<KeyValuePair<string, Action>> Scenes = new List<KeyValuePair<string, Action>>();
		/// <summary>Called with each scene name just before its loader runs.</summary>
		public static Action<string> LevelLoading;
		public static float FrameTime = 0.02f;
		/// <summary>How many frames a LoadLevelAsync takes, the one that asks included, as a load takes time on the device.</summary>
		public const int AsyncLoadFrames = 25;

		static readonly HashSet<Component> started = new HashSet<Component>(), awoken = new HashSet<Component>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();
		static List<Component> building;
		static string pendingLevel;
		static int pendingFrames;
		static float fixedAccumulator;

		public static void AddScene(string name, Action loader) { Scenes.RemoveAll(s => s.Key == name); Scenes.Add(new KeyValuePair<string, Action>(name, loader)); }

		/// <summary>Clears the whole world: objects, time, input, prefs and registered resources.</summary>
		public static void Reset()
		{
			foreach (GameObject go in Objects.ToArray()) go.destroyed = true;
			Objects.Clear(); started.Clear(); awoken.Clear(); coroutines.Clear(); destroys.Clear();
			Scenes.Clear(); building = null; pendingLevel = null; fixedAccumulator = 0; LevelLoading = null;
			Time.Reset(); Input.Reset(); PlayerPrefs.DeleteAll(); Resources.Clear(); GUI.Reset(); Debug.Logged.Clear();
			Application.loadedLevel = -1; Application.loadedLevelName = ""; Application.isLoadingLevel = false;
			Physics.Reset(); Camera.ResetMain();
		}

		/// <summary>Loads a scene at once: the host's start, and the end of each frame that asked for one.</summary>
		public static void LoadLevelNow(string name)
		{
			int index = Scenes.FindIndex(s => s.Key == name);
			if (index < 0) { Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings."); return; }
			foreach (GameObject go in Objects.ToArray()) if (!go.transform.root.gameObject.keep) DestroyNow(go);
			Application.loadedLevel = index; Application.loadedLevelName = name; Application.isLoadingLevel = false;
			LevelLoading?.Invoke(name);
			Build(Scenes[index].Value);
			// Only objects kept across loads get OnLevelWasLoaded here; in Unity the scripts of
			// the newly loaded scene receive it as well.
			foreach (GameObject go in Objects.ToArray()) if (go.keep) Send(go, "OnLevelWasLoaded", index, false);
		}

		/// <summary>Runs a builder with Awake held back until all it creates is set up, as a scene load does.</summary>
		public static void Build(Action builder)
		{
			List<Component> outer = building;
			building = new List<Component>();
			try { builder(); }
			finally
			{
				List<Component> created = building;
				building = outer;
				foreach (Component c in created) if (!c.destroyed && c.gameObject.activeInHierarchy) Awake(c);
			}
		}

		internal static void RequestLevel(string name, int frames = 0) { pendingLevel = name; pendingFrames = frames; Application.isLoadingLevel = true; }

		internal static void Register(GameObject go) { Objects.Add(go); }

		/// <summary>Takes an object and its children out of the scene: a prefab that inspector fields and Resources hand out.</summary>
		public static T MakePrefab<T>(T obj) where T : Object
		{
			GameObject go = obj as GameObject ?? (obj as Component).gameObject;
			foreach (GameObject g in Tree(go)) { g.isAsset = true; Objects.Remove(g); }
			return obj;
		}

		internal static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToArray())
				foreach (GameObject g in Tree(child.gameObject)) yield return g;
		}

		internal static void ComponentAdded(Component c)
		{
			if (building != null) building.Add(c);
			else if (c.gameObject.activeInHierarchy) Awake(c);
		}

		static void Awake(Component c)
		{
			if (!awoken.Add(c)) return;
			if (c is MonoBehaviour) Call(c, "Awake");
			if (c is Behaviour b && b.enabled && !c.destroyed) Call(c, "OnEnable");
		}

		internal static void ActiveChanged(GameObject go)
		{
			if (go.isAsset) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!go.activeSelf)
				{
					coroutines.RemoveAll(r => r.owner == c);
					if (c is Behaviour b && b.enabled && awoken.Contains(c)) Call(c, "OnDisable");
				}
				else if (building == null)
				{
					if (!awoken.Contains(c)) Awake(c);
					else if (c is Behaviour b && b.enabled) Call(c, "OnEnable");
				}
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (!awoken.Contains(b) || !b.gameObject.activeInHierarchy) return;
			Call(b, b.enabled ? "OnEnable" : "OnDisable");
		}

		internal static bool Live(Component c) { return !c.destroyed && c.gameObject.activeInHierarchy && awoken.Contains(c); }
		static bool Runs(Component c) { return Live(c) && (!(c is Behaviour b) || b.enabled); }

		// ---------------------------------------------------------------- messages

		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			Type arg = value?.GetType();
			var key = (type, name, arg);
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				MethodInfo[] candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name).ToArray();
				found = candidates.FirstOrDefault(m => m.GetParameters().Length == 1 && arg != null && m.GetParameters()[0].ParameterType.IsAssignableFrom(arg))
					?? candidates.FirstOrDefault(m => m.GetParameters().Length == 0);
			}
			return methods[key] = found;
		}

		/// <summary>Calls the method on each script of the object; true when any took it.</summary>
		internal static bool Send(GameObject go, string name, object value, bool evenDisabled)
		{
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed || (!evenDisabled && !Runs(c))) continue;
				any |= Call(c, name, value);
			}
			return any;
		}

		internal static bool Call(Component c, string name, object value = null)
		{
			MethodInfo m = FindMethod(c.GetType(), name, value);
			if (m == null) return false;
			object result;
			try { result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return true; }
			if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
			return true;
		}

		/// <summary>Sends a message to every live script in the scene (OnApplicationPause and the like).</summary>
		public static void SendToAll(string name, object value = null)
		{
			foreach (GameObject go in Objects.ToArray()) if (go.activeInHierarchy) Send(go, name, value, false);
		}

		// ---------------------------------------------------------------- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, routine = routine };
			// Unity logs an error when a coroutine is started on an inactive object; this stub
			// logs nothing and only hands back a Coroutine already marked done.
			if (!owner.gameObject.activeInHierarchy) { co.done = true; return co; }
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) { co.done = true; coroutines.Remove(co); return; }
			object y = co.routine.Current;
			co.waitingOn = y as Coroutine;
			// Any yield other than WaitForSeconds or a Coroutine resumes in the next frame's
			// coroutine pass here, so WaitForEndOfFrame and WaitForFixedUpdate do not wait for
			// their own points in the frame as they do in Unity.
			co.resumeAt = y is WaitForSeconds w ? Time.time + w.seconds : Time.time;
			co.frame = Time.frameCount;
		}

		// ---------------------------------------------------------------- destroy and instantiate

		internal static void ScheduleDestroy(Object obj, float t) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		/// <summary>
		/// Destroying a Transform takes its whole GameObject down in this stub, where Unity refuses
		/// to destroy a Transform and logs an error.
		/// </summary>
		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyComponent(c);
				go.destroyed = true;
				go.transform.SetParentLocal(null);
				Objects.Remove(go);
			}
			else if (obj is Transform t) DestroyNow(t.gameObject);
			else if (obj is Component c) { DestroyComponent(c); c.gameObject.components.Remove(c); }
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is Behaviour b && b.enabled && Live(c)) Call(c, "OnDisable");
			if (awoken.Contains(c) && c is MonoBehaviour) Call(c, "OnDestroy");
			c.destroyed = true;
			coroutines.RemoveAll(r => r.owner == c);
			Physics.Forget(c);
			started.Remove(c); awoken.Remove(c);
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) { Object copy = original.CloneShallow(); copy.name = original.name + "(Clone)"; return copy; }
			var map = new Dictionary<Object, Object>();
			var created = new List<Component>();
			GameObject root = null;
			Build(() =>
			{
				root = CloneTree(source, null, map, created);
				root.name = source.name + "(Clone)";
				if (position.HasValue) root.transform.position = position.Value;
				if (rotation.HasValue) root.transform.rotation = rotation.Value;
				foreach (Component c in created) Repoint(c, map);
			});
			return original is Component oc ? (Object)map[oc] : root;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> created)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, activeSelf = src.activeSelf };
			map[src] = go; map[src.transform] = go.transform;
			go.transform.SetParentLocal(parent);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components.Skip(1).ToArray())
			{
				if (c.destroyed) continue;
				var copy = (Component)c.CloneShallow();
				copy.gameObject = go;
				copy.OnCloned();
				go.components.Add(copy);
				map[c] = copy; created.Add(copy);
				building?.Add(copy);
			}
			foreach (Transform child in src.transform.children.ToArray()) CloneTree(child.gameObject, go.transform, map, created);
			return go;
		}

		static void Repoint(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					// Only plain Object fields and Object arrays are remapped to the copies; a
					// serialized List of objects inside the cloned hierarchy keeps pointing at the
					// originals here, where Unity's Instantiate points it at the copies.
					if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
					else if (v is Object[] arr && arr.Any(e => e != null && map.ContainsKey(e)))
					{
						var copy = (Object[])arr.Clone();
						for (int i = 0; i < copy.Length; i++) if (copy[i] != null && map.TryGetValue(copy[i], out Object m)) copy[i] = m;
						f.SetValue(c, copy);
					}
				}
		}

		// ---------------------------------------------------------------- the frame

		/// <summary>Runs frames: fixed steps with physics, Start, Update, coroutines, LateUpdate, engine components, OnGUI, destroys, level loads.</summary>
		public static void Frame(int count = 1)
		{
			for (int n = 0; n < count; n++) OneFrame();
		}

		static IEnumerable<Component> Scripts() { return Objects.ToArray().SelectMany(go => go.components.ToArray()).Where(c => c is MonoBehaviour); }

		static void OneFrame()
		{
			Time.frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			foreach (Component c in Scripts()) if (Runs(c) && started.Add(c)) Call(c, "Start");
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f && Time.timeScale > 0f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				float dt = Time.deltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (Component c in Scripts()) if (Runs(c) && started.Contains(c)) Call(c, "FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.deltaTime = dt;
			}
			Time.time += Time.deltaTime;
			foreach (Component c in Scripts()) if (Runs(c) && started.Contains(c)) Call(c, "Update");
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.frame == Time.frameCount) continue;
				if (co.waitingOn != null ? co.waitingOn.done : Time.time >= co.resumeAt) Step(co);
			}
			foreach (Component c in Scripts()) if (Runs(c) && started.Contains(c)) Call(c, "LateUpdate");
			// Engine components such as Animation advance after LateUpdate here, whereas Unity
			// updates animation between Update and LateUpdate, so a frame's animation events
			// arrive after its LateUpdate in this stub.
			foreach (GameObject go in Objects.ToArray())
				foreach (Component c in go.components.ToArray()) if (!(c is MonoBehaviour) && Live(c)) c.Tick(Time.deltaTime);
			GUI.BeginFrame();
			// OnGUI runs once a frame here; Unity calls it several times a frame, for layout, for
			// repaint and for each input event.
			foreach (Component c in Scripts()) if (Runs(c) && started.Contains(c)) Call(c, "OnGUI");
			GUI.EndFrame();
			foreach (var d in destroys.ToArray())
				if (d.Value <= Time.time) { destroys.Remove(d); if (!d.Key.destroyed) DestroyNow(d.Key); }
			Input.EndFrame();
			if (pendingLevel != null && --pendingFrames <= 0) { string level = pendingLevel; pendingLevel = null; LoadLevelNow(level); }
		}
	}
}
