// Stand-in for the engine's player loop: the host (the example or a test) calls RunFrame once a
// frame, and Awake, Start, Update, coroutines and InvokeRepeating run there as in Unity. An
// exception thrown by a script is logged and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wakeTime;
			public int wakeFrame;
		}

		private static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static List<Routine> routines = new List<Routine>();
		private static int frame;

		// The key counts as pressed for the next frame only.
		public static void Press(KeyCode key)
		{
			Input.pressed.Add(key);
		}

		public static void RunFrame(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			behaviours.RemoveAll(b => b == null);
			// Coroutines are dropped only when their owner is destroyed, so they keep running on
			// an inactive object, unlike Unity, which stops them when the object is deactivated.
			routines.RemoveAll(r => r.owner == null);
			AwakePending();
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b != null && b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			}
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b != null && b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					Call(b, "Update", null);
				}
			}
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner != null && frame >= r.wakeFrame && Time.time >= r.wakeTime)
				{
					Step(r);
				}
			}
			Input.pressed.Clear();
		}

		// Unloads the scene and empties the saved preferences, as a fresh start of the game.
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all.ToArray())
			{
				go.MarkDestroyed();
			}
			behaviours.Clear();
			routines.Clear();
			Input.pressed.Clear();
			PlayerPrefs.DeleteAll();
			AndroidJavaObject.calls.Clear();
			AndroidJavaObject.answers.Clear();
			Application.loadedLevelName = null;
			Time.time = 0f;
			frame = 0;
		}

		internal static void Added(MonoBehaviour behaviour)
		{
			if (behaviour != null)
			{
				behaviour.awoken = false;
				behaviour.started = false;
				// Awake waits for the next frame or the next SetActive(true), unlike Unity, which
				// calls it inside AddComponent on an active object.
				behaviours.Add(behaviour);
			}
		}

		internal static void AwakePending()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b != null && !b.awoken && b.gameObject.activeInHierarchy)
				{
					b.awoken = true;
					Call(b, "Awake", null);
				}
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine();
			routine.owner = owner;
			routine.body = body;
			routines.Add(routine);
			Step(routine);
		}

		internal static void Call(Component target, string methodName, object value)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method == null)
			{
				return;
			}
			try
			{
				object result = method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { value });
				if (result is IEnumerator)
				{
					StartCoroutine((MonoBehaviour)target, (IEnumerator)result);
				}
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}

		private static void Step(Routine routine)
		{
			bool more;
			try
			{
				more = routine.body.MoveNext();
			}
			catch (Exception e)
			{
				Debug.Log(e);
				more = false;
			}
			if (!more)
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.wakeTime = Time.time + (wait == null ? 0f : wait.seconds);
			routine.wakeFrame = frame + 1;
		}
	}
}
