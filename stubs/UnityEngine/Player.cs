// Stand-in for the Unity player loop (part of the UnityEngine stand-in): the scene, scene loading,
// the frame step, coroutines on scaled time and trigger messages. The host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public const float frameTime = 1f / 30f;

		/// <summary>The host's builder: creates the named scene's objects.</summary>
		public static Action<string> buildScene;

		internal static List<GameObject> roots;
		internal static HashSet<GameObject> kept;
		internal static List<Coroutine> coroutines;
		internal static List<Touch> pendingTouches;
		internal static HashSet<(Collider2D, Collider2D)> overlapping;
		internal static string pendingScene;
		internal static double clock;
		internal static int frameCount;

		/// <summary>Active objects, the loaded scene's first, then those kept across loads (as Unity lists them).</summary>
		public static IEnumerable<GameObject> Active()
		{
			return Hierarchy(roots.OrderBy(kept.Contains).ToList()).Where(go => go.activeInHierarchy);
		}

		private static IEnumerable<GameObject> Hierarchy(IEnumerable<GameObject> tops)
		{
			foreach(GameObject go in tops)
			{
				yield return go;
				foreach(GameObject child in Hierarchy(go.transform.children.Select(t => t.gameObject).ToList()))
				{
					yield return child;
				}
			}
		}

		private static IEnumerable<MonoBehaviour> Behaviours(GameObject go)
		{
			return go.components.OfType<MonoBehaviour>().ToList();
		}

		/// <summary>Awake (once) and OnEnable for the object and its active children.</summary>
		internal static void Wake(GameObject top, bool enabling)
		{
			foreach(GameObject go in Hierarchy(new[] { top }).ToList())
			{
				foreach(MonoBehaviour mb in Behaviours(go))
				{
					if(go.destroyed || !go.activeInHierarchy || (mb.awoken && !enabling))
					{
						continue;
					}
					if(!mb.awoken)
					{
						mb.awoken = true;
						mb.Send("Awake");
					}
					if(mb.enabled && !go.destroyed)
					{
						mb.Send("OnEnable");
					}
				}
			}
		}

		internal static void StopCoroutines(GameObject top)
		{
			foreach(GameObject go in Hierarchy(new[] { top }))
			{
				foreach(Coroutine c in coroutines.Where(c => c.owner.gameObject == go))
				{
					c.stopped = true;
				}
			}
		}

		internal static void Destroy(GameObject go)
		{
			StopCoroutines(go);
			foreach(GameObject part in Hierarchy(new[] { go }))
			{
				part.destroyed = true;
			}
			go.transform.parent = null;
			roots.Remove(go);
			kept.Remove(go);
		}

		/// <summary>Instantiate: a deep copy whose fields point into the copy, made a root.</summary>
		internal static GameObject Copy(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach(KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
			{
				for(Type type = pair.Key.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
				{
					foreach(FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = field.GetValue(pair.Key);
						field.SetValue(pair.Value, value is Object o && map.ContainsKey(o) ? map[o] : value);
					}
				}
			}
			if(copy.activeSelf)
			{
				Wake(copy, true);
			}
			return copy;
		}

		private static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.localScale = original.transform.localScale;
			foreach(Component component in original.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)Activator.CreateInstance(component.GetType());
				clone.gameObject = copy;
				if(clone is Behaviour behaviour)
				{
					behaviour.enabled = ((Behaviour)component).enabled;
				}
				copy.components.Add(clone);
				map[component] = clone;
			}
			foreach(Transform child in original.transform.children.ToList())
			{
				CopyTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		internal static Coroutine Run(Coroutine c)
		{
			Step(c);
			if(!c.stopped)
			{
				coroutines.Add(c);
			}
			return c;
		}

		private static void Step(Coroutine c)
		{
			if(!c.routine.MoveNext())
			{
				c.stopped = true;
			}
			else
			{
				// null (or anything else) resumes next frame; a wait once that much scaled time has passed.
				WaitForSeconds wait = c.routine.Current as WaitForSeconds;
				c.resumeFrame = frameCount + 1;
				c.resumeAt = wait != null ? clock + wait.seconds - 1e-6 : double.MinValue;
			}
		}

		/// <summary>The player's start: a fresh scene, with the first scene loaded at the next frame.</summary>
		public static void Start(string prefsFile, string firstScene)
		{
			roots = new List<GameObject>();
			kept = new HashSet<GameObject>();
			coroutines = new List<Coroutine>();
			pendingTouches = new List<Touch>();
			overlapping = new HashSet<(Collider2D, Collider2D)>();
			PlayerPrefs.Load(prefsFile);
			pendingScene = firstScene;
		}

		public static void Touch(Vector2 position)
		{
			// Each touch only ever has the Began phase and lasts one frame; Unity goes on to
			// report Moved, Stationary and Ended phases.
			pendingTouches.Add(new Touch { phase = TouchPhase.Began, position = position });
		}

		public static void Frame()
		{
			if(pendingScene != null)
			{
				LoadScene();
			}
			Input.touches = pendingTouches.ToArray();
			pendingTouches.Clear();
			// Every frame advances the game clock by a fixed 1/30 s times timeScale; Unity
			// measures the real time each frame took.
			Time.deltaTime = frameTime * Time.timeScale;
			clock += Time.deltaTime;
			frameCount++;

			List<MonoBehaviour> behaviours = Active().SelectMany(Behaviours).Where(mb => mb.enabled && mb.awoken).ToList();
			foreach(MonoBehaviour mb in behaviours.Where(mb => !mb.started))
			{
				if(!mb.gameObject.activeInHierarchy || mb.gameObject.destroyed)
				{
					continue;
				}
				mb.started = true;
				mb.Send("Start");
			}
			foreach(MonoBehaviour mb in behaviours)
			{
				if(mb.started && mb.enabled && mb.gameObject.activeInHierarchy && !mb.gameObject.destroyed)
				{
					mb.Send("Update");
				}
			}
			foreach(Coroutine c in coroutines.ToList())
			{
				if(!c.stopped && c.resumeFrame <= frameCount && c.resumeAt <= clock)
				{
					Step(c);
				}
			}
			coroutines.RemoveAll(c => c.stopped);
			// Triggers fire for any two overlapping circles, with no Rigidbody2D or isTrigger
			// needed, and only OnTriggerEnter2D is sent; Unity requires those and also sends stay
			// and exit messages.
			Triggers();
			Input.touches = new Touch[0];
		}

		private static void LoadScene()
		{
			foreach(GameObject root in roots.Where(r => !kept.Contains(r)).ToList())
			{
				Destroy(root);
			}
			Application.loadedLevelName = pendingScene;
			pendingScene = null;
			List<GameObject> old = roots.ToList();
			buildScene(Application.loadedLevelName);
			foreach(GameObject root in roots.Except(old).ToList())
			{
				Wake(root, false);
			}
		}

		private static void Triggers()
		{
			List<Collider2D> colliders = Active().Select(go => go.GetComponent<Collider2D>()).Where(c => c != null).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for(int i = 0; i < colliders.Count; i++)
			{
				for(int j = i + 1; j < colliders.Count; j++)
				{
					if(colliders[i].Overlaps(colliders[j]))
					{
						now.Add((colliders[i], colliders[j]));
					}
				}
			}
			foreach((Collider2D a, Collider2D b) in now.Where(p => !overlapping.Contains(p)).ToList())
			{
				foreach(MonoBehaviour mb in Behaviours(a.gameObject)) mb.Send("OnTriggerEnter2D", b);
				foreach(MonoBehaviour mb in Behaviours(b.gameObject)) mb.Send("OnTriggerEnter2D", a);
			}
			overlapping = now;
		}
	}
}
