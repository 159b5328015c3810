// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and a flat Transform (no hierarchy: local and world values are one).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			go.kept = true;
		}

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (!value) Engine.StopCoroutines(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake waits for the next Frame here, unlike Unity, which calls it during
			// AddComponent on an active object.
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component[] GetComponents() { return components.ToArray(); }

		public static GameObject Find(string name)
		{
			return Engine.Objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = Engine.FindMethod(c.GetType(), methodName);
				if (m == null) continue;
				received = true;
				ParameterInfo[] ps = m.GetParameters();
				object[] args = ps.Length == 0 ? null : new[] { value is IConvertible && !ps[0].ParameterType.IsInstanceOfType(value) ? Convert.ChangeType(value, ps[0].ParameterType) : value };
				object result = m.Invoke(c, args);
				if (result is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
			}
			// This throws, where Unity, with no receiver, logs an error and goes on.
			if (!received) throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting enabled calls no OnEnable or OnDisable here, which Unity does.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.Coroutines.Add(c);
			Engine.Step(c);
			return c;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Engine.Coroutines.Where(c => c.owner == this)) c.done = true;
		}
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion rotation { get; set; } = Quaternion.Euler(0, 0, 0);
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

		public void Rotate(float x, float y, float z) { eulerAngles = eulerAngles + new Vector3(x, y, z); }
		/// <summary>
		/// relativeTo is ignored and the angles are added to the Euler angles, unlike Unity, which
		/// rotates about the chosen space's axes.
		/// </summary>
		public void Rotate(Vector3 angles, Space relativeTo) { Rotate(angles.x, angles.y, angles.z); }

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}
	}
}
