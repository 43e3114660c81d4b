// Stand-in for the Unity engine: objects, components, scripts and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;
		public static T Instantiate<T>(T original) where T : Object => (T)(Object)((GameObject)(Object)original).Clone();
		/// <summary>
		/// Works only on a GameObject: a component passed here fails the cast, unlike Unity, which
		/// destroys just that component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) => Engine.doomed.Add(((GameObject)obj, Engine.now + t));
		public static Object FindObjectOfType(Type type) =>
			Engine.scene.Where(g => g.activeSelf).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		GameObject() { }

		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.activeSelf && g.name == name);
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			foreach (var field in typeof(T).GetFields())
				if (field.GetValue(component) == null && field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
					field.SetValue(component, Activator.CreateInstance(field.FieldType));
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			// The options are ignored, so a missing receiver is never reported, unlike Unity with
			// RequireReceiver.
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				Engine.Send(script, methodName);
		}

		// A copy in the scene; fields that pointed at this object or its components point at the copy's.
		internal GameObject Clone()
		{
			var copy = new GameObject { name = name, tag = tag, layer = layer, activeSelf = activeSelf };
			var map = new Dictionary<object, object> { [this] = copy };
			foreach (var component in components)
				copy.components.Add((Component)(map[component] = component.Copy()));
			foreach (var component in copy.components)
				for (var type = component.GetType(); type != typeof(object); type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(component) is object value && map.TryGetValue(value, out var mapped))
							field.SetValue(component, mapped);
			copy.transform = (Transform)map[transform];
			Engine.scene.Add(copy);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
		public static void print(object message) => Debug.Log(message);

		internal override Component Copy()
		{
			var copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}
	}

	public class Transform : Component
	{
		Vector3 local;
		Transform up;
		Vector3 angles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get => up;
			set { var world = position; up = value; position = world; }
		}

		public Vector3 position
		{
			// The world position is the parent's position plus the local offset, ignoring the
			// parent's rotation and scale, unlike Unity.
			get => up == null ? local : up.position + local;
			set => local = up == null ? value : value - up.position;
		}

		public Vector3 eulerAngles => new Vector3(Degrees(angles.x), Degrees(angles.y), Degrees(angles.z));
		public void Rotate(Vector3 euler) => angles += euler;
		public void Translate(Vector3 translation) => position += translation;
		static float Degrees(float angle) => (angle % 360 + 360) % 360;
	}
}
