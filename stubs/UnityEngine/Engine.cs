// Stand-in for the Unity engine's runtime, done plainly: scenes registered by index and loaded at
// the end of a frame (calling OnDestroy on what they unload), 0.02 s frames calling
// Awake/Start/Update, coroutines, rigidbody motion and trigger/collision messages from
// intersecting collider bounds. The host or a test drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		public static bool Quit { get; internal set; }
		public static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int pendingLevel = -1, frame;

		/// <summary>Forgets every object, kept ones too, and all saved and input state.</summary>
		public static void Reset()
		{
			foreach (GameObject o in Objects) o.destroyed = true;
			Objects.Clear();
			Coroutines.Clear();
			touching.Clear();
			pendingLevel = -1;
			Quit = false;
			Time.Reset();
			PlayerPrefs.DeleteAll();
			Input.Reset();
			AudioListener.pause = false;
			Application.platform = RuntimePlatform.Android;
			ConsoliAds.ClearEvents();
		}

		public static void LoadLevel(int index)
		{
			foreach (MonoBehaviour b in Live().Where(b => b.awoken && !b.gameObject.kept).ToList()) Call(b, "OnDestroy");
			foreach (GameObject o in Objects.Where(o => !o.kept)) o.destroyed = true;
			Objects.RemoveAll(o => o.destroyed);
			Coroutines.RemoveAll(c => c.owner.gameObject.destroyed);
			touching.Clear();
			Application.loadedLevel = index;
			Time.timeSinceLevelLoad = 0;
			Scenes[index]();
		}

		internal static void RequestLoad(int index) { pendingLevel = index; }

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameTime) && !Quit; i++) Frame();
		}

		public static void Frame()
		{
			frame++;
			Time.Advance();
			foreach (MonoBehaviour b in Live().ToList())
			{
				if (!b.awoken && b.gameObject.activeSelf) { b.awoken = true; Call(b, "Awake"); }
			}
			foreach (MonoBehaviour b in Live().ToList())
			{
				if (b.started || !b.enabled || !b.gameObject.activeSelf) continue;
				b.started = true;
				if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
			}
			foreach (MonoBehaviour b in Live().ToList())
			{
				// Update is the only per-frame event here; FixedUpdate, LateUpdate and OnEnable,
				// which Unity calls, are never called.
				if (b.started && b.enabled && b.gameObject.activeSelf) Call(b, "Update");
			}
			foreach (Coroutine c in Coroutines.ToList())
			{
				if (!c.done && c.frame < frame && Time.timeAsDouble >= c.resumeAt) Step(c);
			}
			Coroutines.RemoveAll(c => c.done);
			foreach (Rigidbody body in Active<Rigidbody>()) body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			Overlaps();
			Input.EndFrame();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadLevel(level);
			}
		}

		static IEnumerable<MonoBehaviour> Live() { return Objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()); }

		static IEnumerable<T> Active<T>() where T : Component
		{
			return Objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		internal static IEnumerable<Collider> ActiveColliders() { return Active<Collider>().Where(c => c.enabled); }

		internal static void Step(Coroutine c)
		{
			c.frame = frame;
			try { if (c.done || !c.routine.MoveNext()) { c.done = true; return; } }
			catch (Exception e) { c.done = true; LogError(e); return; }
			// Any other yield, including a Coroutine from StartCoroutine, resumes on the next
			// frame, while Unity waits for a yielded coroutine to finish.
			c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.timeAsDouble + w.seconds - 1e-6 : 0;
		}

		internal static void StopCoroutines(GameObject o)
		{
			foreach (Coroutine c in Coroutines.Where(c => c.owner.gameObject == o)) c.done = true;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			for (; type != null; type = type.BaseType)
			{
				MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				if (m != null) return m;
			}
			return null;
		}

		static object Call(MonoBehaviour b, string name, object arg = null)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m == null) return null;
			try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { LogError(e.InnerException); return null; }
		}

		/// <summary>As the engine does, an exception in a script's event is logged and play goes on.</summary>
		static void LogError(Exception e) { Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " at " + e.StackTrace?.Split('\n')[0].Trim()); }

		/// <summary>Sends an engine event to every script of the object that has it.</summary>
		static void Broadcast(GameObject o, string name, object arg = null)
		{
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList()) Call(b, name, arg);
		}

		static void Overlaps()
		{
			List<Collider> all = ActiveColliders().ToList();
			var now = new HashSet<(Collider, Collider)>();
			// Any two intersecting colliders on different objects pair here without a Rigidbody,
			// whereas Unity sends trigger and collision messages only when one of the pair has a
			// Rigidbody.
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all[i].gameObject != all[j].gameObject && all[i].bounds.Intersects(all[j].bounds)) now.Add((all[i], all[j]));
			foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList())
			{
				if (a.isTrigger || b.isTrigger) { Broadcast(a.gameObject, "OnTriggerEnter", b); Broadcast(b.gameObject, "OnTriggerEnter", a); }
				else { Broadcast(a.gameObject, "OnCollisionEnter", new Collision(b)); Broadcast(b.gameObject, "OnCollisionEnter", new Collision(a)); }
			}
			// Only pairs with a trigger get an exit message here, whereas Unity also sends
			// OnCollisionExit and Stay messages, which this never sends.
			foreach (var (a, b) in touching.Where(p => !now.Contains(p)).ToList())
			{
				if (a.isTrigger || b.isTrigger) { Broadcast(a.gameObject, "OnTriggerExit", b); Broadcast(b.gameObject, "OnTriggerExit", a); }
			}
			touching.Clear();
			touching.UnionWith(now);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
