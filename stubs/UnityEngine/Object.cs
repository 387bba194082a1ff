// A stand-in for the Unity engine: scene objects and their components, only as the scripts use them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool destroyed;

		// A destroyed object compares equal to null and tests false, as in the engine.
		public static implicit operator bool(Object obj) { return !(obj == null); }
		public static bool operator ==(Object a, Object b)
		{
			bool aGone = a is null || a.destroyed, bGone = b is null || b.destroyed;
			return aGone || bGone ? aGone == bGone : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return base.Equals(other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Only marks the object, so it compares equal to null while its components stay in the
		/// scene and keep playing. Unity removes a destroyed object instead.
		/// </summary>
		public static void DestroyImmediate(Object obj) { obj.destroyed = true; }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (gameObject.activeSelf)
					Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Time.time + time)); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.target == this); }
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component
	{
		public Vector3 eulerAngles;

		/// <summary>
		/// Adds Euler angles and wraps them to 0–360, so 0 − 100 gives 260. Unity rotates in local
		/// space.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			eulerAngles = new Vector3(Wrap(eulerAngles.x + xAngle), Wrap(eulerAngles.y + yAngle), Wrap(eulerAngles.z + zAngle));
		}

		static float Wrap(float angle) { return (angle % 360 + 360) % 360; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool active { get { return activeSelf; } set { SetActive(value); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			var component = (Component)Activator.CreateInstance(componentType);
			component.name = name;
			component.gameObject = this;
			components.Add(component);
			if (activeSelf && component is Behaviour)
				Engine.Call(component, "OnEnable");
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			foreach (var behaviour in components.OfType<Behaviour>().Where(b => b.enabled).ToArray())
				Engine.Call(behaviour, value ? "OnEnable" : "OnDisable");
		}
	}
}
