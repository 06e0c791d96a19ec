// Stand-in for the Unity engine's legacy Animation: named states with time, weight, speed,
// layer and wrap mode; Play, CrossFade, the queued forms and Stop. A clip's events are engine
// data that the host attaches to the clip; a playing state sends each one as a message when its
// time passes. Nothing is posed or drawn. Not Unity.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }

	public class AnimationEvent
	{
		public float time;
		public int intParameter;
		public string functionName, stringParameter = "";
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode;
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		public AnimationClip() { }
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
		public void AddEvent(AnimationEvent e) { events.Add(e); }
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time, speed = 1f, weight;
		public bool enabled;
		public int layer;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
		internal bool fresh, queued;
		public float length { get { return clip.length; } }
		public float normalizedTime { get { return length > 0 ? time / length : 0f; } set { time = value * length; } }
		internal AnimationState Copy() { var s = (AnimationState)MemberwiseClone(); return s; }
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		WrapMode mode;

		public WrapMode wrapMode { get { return mode; } set { mode = value; foreach (AnimationState s in states) s.wrapMode = value; } }
		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }
		internal override void OnCloned() { states = states.Select(s => s.Copy()).ToList(); }

		public void AddClip(AnimationClip c, string name)
		{
			states.RemoveAll(s => s.name == name);
			states.Add(new AnimationState { name = name, clip = c, wrapMode = c.wrapMode == WrapMode.Default ? mode : c.wrapMode });
			if (clip == null) clip = c;
		}

		public bool isPlaying { get { return states.Any(s => s.enabled); } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

		AnimationState Find(string name)
		{
			AnimationState s = this[name];
			if (s == null) Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!");
			return s;
		}
		void Start(AnimationState s, bool rewind)
		{
			foreach (AnimationState other in states) if (other != s && other.layer == s.layer) { other.enabled = false; other.queued = false; }
			if (rewind || !s.enabled) { s.time = 0f; s.fresh = true; }
			s.enabled = true; s.queued = false; s.weight = 1f;
		}
		public bool Play() { return clip != null && Play(states.First(s => s.clip == clip).name); }
		public bool Play(string name) { AnimationState s = Find(name); if (s == null) return false; Start(s, true); return true; }
		public void CrossFade(string name) { CrossFade(name, 0.3f); }
		/// <summary>
		/// The fade length is ignored here: the state starts at once with weight 1 and every other
		/// state on its layer stops, where Unity blends the weights over fadeLength.
		/// </summary>
		public void CrossFade(string name, float fadeLength) { AnimationState s = Find(name); if (s != null) Start(s, false); }
		public AnimationState PlayQueued(string name, QueueMode queue) { return CrossFadeQueued(name, 0f, queue); }
		public AnimationState CrossFadeQueued(string name, float fadeLength, QueueMode queue)
		{
			AnimationState s = Find(name);
			if (s == null) return null;
			if (queue == QueueMode.PlayNow || !states.Any(o => o.enabled && o.layer == s.layer)) Start(s, true);
			else s.queued = true;
			return s;
		}
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.queued = false; s.time = 0f; } }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0f; } }

		/// <summary>Advances the playing states, sends the events whose time passed, ends or wraps them, and starts queued ones.</summary>
		internal override void Tick(float deltaTime)
		{
			if (!enabled) return;
			foreach (AnimationState s in states.ToArray())
			{
				if (!s.enabled) continue;
				float from = s.fresh ? -1f : s.time;
				s.fresh = false;
				s.time += deltaTime * s.speed;
				float length = Mathf.Max(s.length, 0.0001f);
				foreach (AnimationEvent e in s.clip.events.ToArray())
					if (e.time > from && e.time <= Mathf.Min(s.time, length) && s.enabled) Fire(e);
				if (s.time < length || !s.enabled) continue;
				// PingPong wraps forward exactly like Loop in this stub, where Unity plays the
				// clip backwards towards its start before going forward again.
				if (s.wrapMode == WrapMode.Loop || s.wrapMode == WrapMode.PingPong)
				{
					s.time %= length;
					foreach (AnimationEvent e in s.clip.events.ToArray()) if (e.time <= s.time && s.enabled) Fire(e);
				}
				else if (s.wrapMode != WrapMode.ClampForever) { s.enabled = false; s.time = 0f; }
			}
			foreach (AnimationState q in states.Where(q => q.queued).ToArray())
				if (!states.Any(o => o.enabled && o.layer == q.layer)) Start(q, true);
		}

		/// <summary>
		/// A function name that no script on the object has is skipped silently here, where Unity
		/// logs that the animation event has no receiver.
		/// </summary>
		void Fire(AnimationEvent e)
		{
			foreach (Component c in gameObject.components.ToArray())
			{
				if (!(c is MonoBehaviour)) continue;
				System.Reflection.MethodInfo m = c.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).FirstOrDefault(x => x.Name == e.functionName);
				if (m == null) continue;
				System.Type p = m.GetParameters().Length == 1 ? m.GetParameters()[0].ParameterType : null;
				object value = p == typeof(int) ? e.intParameter : p == typeof(string) ? (object)e.stringParameter : e;
				Engine.Call(c, e.functionName, value);
			}
		}
	}
}
