// Stand-in for Unity's engine (UnityEngine): the object model the game's scripts run on.
// Objects, components and behaviours with Unity's messages and coroutines; not Unity itself.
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

		public static implicit operator bool(Object o)
		{
			// Only this bool conversion treats a destroyed object as gone; == null stays false for
			// it, whereas Unity also makes == null true.
			return (object)o != null && !o.destroyed;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			// Only GameObjects can be copied, and passing a component fails the cast; Unity's
			// Instantiate also clones a component together with its object.
			return (T)(Object)Player.Copy((GameObject)(Object)original);
		}

		public static void Destroy(Object obj)
		{
			// Destruction happens at once and sends no OnDisable or OnDestroy; Unity destroys at
			// the end of the frame and calls those messages.
			Player.Destroy(obj as GameObject ?? ((Component)obj).gameObject);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Player.kept.Add(target as GameObject ?? ((Component)target).gameObject);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.roots.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if(value == activeSelf)
			{
				return;
			}
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if(value && activeInHierarchy)
			{
				Player.Wake(this, true);
			}
			else if(!value && wasActive)
			{
				Player.StopCoroutines(this);
			}
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return Player.Active().FirstOrDefault(go => go.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Player.Active().Where(go => go.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if(parentTransform != null) parentTransform.children.Remove(this); else Player.roots.Remove(gameObject);
				parentTransform = value;
				if(value != null) value.children.Add(this); else Player.roots.Add(gameObject);
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int resumeFrame;
		internal bool stopped;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		internal void Send(string message, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null && method.GetParameters().Length == args.Length)
			{
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Player.Run(new Coroutine { owner = this, routine = routine });
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return Player.Run(new Coroutine { owner = this, methodName = methodName, routine = (IEnumerator)method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null) });
		}

		public void StopCoroutine(string methodName)
		{
			foreach(Coroutine c in Player.coroutines.Where(c => c.owner == this && c.methodName == methodName))
			{
				c.stopped = true;
			}
		}
	}
}
