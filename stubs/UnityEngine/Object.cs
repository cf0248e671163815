// A plain stand-in for the Unity engine, written from what src/ calls: objects,
// components and the behaviours' timers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// A copy of a GameObject, with its tag and active state, at that place.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Any original that is not a GameObject fails this cast, and no components or children
			// are copied; Unity clones any Object with all its components and children.
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.activeSelf = source.activeSelf;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Console.WriteLine("new " + copy.name + " at " + position);
			return copy;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			// A component, or anything else that is not a GameObject, is ignored here, whereas
			// Unity removes that component; a GameObject goes at the end of the frame once t
			// seconds of game time have passed.
			if (obj is GameObject gameObject) Engine.Destroy(gameObject, t);
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Engine.components.Where(c => type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy).ToArray();
			var typed = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return typed;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; internal set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public Animation animation => (Animation)GetComponent(typeof(Animation));

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			if (Engine.running) Console.WriteLine("active " + name + " " + value);
		}

		public void SetActiveRecursively(bool state)
		{
			SetActive(state);
			foreach (var child in transform.children) child.gameObject.SetActiveRecursively(state);
		}

		// Adds the components that the type requires first, where missing.
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(need.type) == null) AddComponent(need.type);
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Engine.components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public Component[] GetComponentsInChildren(Type type) =>
			components.Where(type.IsInstanceOfType)
				.Concat(transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => c.gameObject.GetComponentsInChildren(type)))
				.ToArray();

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public GUITexture guiTexture => (GUITexture)GetComponent(typeof(GUITexture));
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
		public Animation animation => gameObject.animation;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component[] GetComponentsInChildren(Type type) => gameObject.GetComponentsInChildren(type);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (Engine.running) Console.WriteLine("enabled " + GetType().Name + " on " + gameObject.name + " " + value);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) => Debug.Log(message);

		// Calls the method of that name, private ones too, once that much game time has passed.
		public void Invoke(string methodName, float time) => Engine.After(time, this, () => Engine.Call(this, methodName), methodName);

		// Whether a call of that name waits, and dropping those that wait.
		public bool IsInvoking(string methodName) => Engine.Pending(this, methodName);

		public void CancelInvoke(string methodName) => Engine.Cancel(this, methodName);

		// Runs the routine to its first yield now, then on after each wait.
		public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type requiredComponent) => type = requiredComponent;
	}

	public sealed class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
