// Stand-in for the Unity engine's built-in components. Physics is plain: colliders are boxes at
// their object's position, a Rigidbody only moves by its velocity, and wheels only hold the
// torques and angles the scripts set.
using System;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		double startAt;
		public AudioClip clip;
		public bool loop, playOnAwake = true;
		public float pitch = 1, volume = 1;
		public bool isPlaying { get { return playing && Time.timeAsDouble >= startAt; } }
		public void Play() { PlayDelayed(0); }
		public void PlayDelayed(float delay) { playing = true; startAt = Time.timeAsDouble + delay - 1e-6; }
		public void PlayOneShot(AudioClip sound) { Console.WriteLine("Sound " + sound?.name + " on " + name); }
		public void Stop() { playing = false; }
	}

	public class Animation : Behaviour
	{
		/// <summary>The clip playing, or null when stopped.</summary>
		public string playing { get; private set; }
		public void Play(string animation) { playing = animation; }
		public void Stop() { playing = null; }
	}

	public class Camera : Behaviour
	{
		public static Camera[] allCameras
		{
			get { return Engine.Objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Camera>()).Where(c => c.enabled).ToArray(); }
		}

		/// <summary>Plain orthographic camera looking along +z from its position.</summary>
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(transform.position + new Vector3(p.x, p.y, 0), Vector3.forward); }
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material();
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass;
		public float mass = 1;
	}

	public abstract class Collider : Behaviour
	{
		public bool isTrigger;
		public abstract Bounds bounds { get; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		/// <summary>
		/// Bounds ignore the object's scale and rotation here, unlike Unity, whose collider bounds
		/// include both.
		/// </summary>
		public override Bounds bounds { get { return new Bounds(transform.position + center, size); } }
	}

	/// <summary>
	/// Here WheelCollider derives from Component, not Collider, so it never enters overlaps or
	/// raycasts; in Unity it is a Collider.
	/// </summary>
	public class WheelCollider : Component
	{
		public float steerAngle, brakeTorque, motorTorque, rpm;
	}

	public struct WheelHit { }

	public class Collision
	{
		public Collider collider { get; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Collision(Collider other) { collider = other; }
	}

	public static class Physics
	{
		/// <summary>The nearest active collider whose box the ray meets.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Engine.ActiveColliders())
			{
				float d = Enter(ray, c.bounds);
				if (d >= 0 && d < hit.distance) hit = new RaycastHit { collider = c, distance = d };
			}
			return hit.collider != null;
		}

		static float Enter(Ray ray, Bounds b)
		{
			float near = 0, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) return -1; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			// A ray that starts inside a box hits it at distance 0 here, whereas Unity's
			// Physics.Raycast does not report a collider the ray starts inside.
			return near <= far ? near : -1;
		}
	}
}
