// Host API of the engine stand-in (not an engine API): the scene's objects, input, frames, clearing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>What OnGUI drew this frame: by whom, what, where, and turned by how many degrees.</summary>
		public static readonly List<(GameObject owner, Texture texture, Rect rect, float angle)> drawn = new List<(GameObject, Texture, Rect, float)>();
		/// <summary>Set by Application.LoadLevel; the host builds that scene after the frame.</summary>
		public static string levelToLoad;
		internal static GameObject drawing;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float at;
			public int frame;
			public bool invoke;
		}
		static readonly List<Routine> routines = new List<Routine>();
		static int frame;

		/// <summary>The mouse goes down at that screen pixel for the next frame.</summary>
		public static void Tap (Vector2 at) {
			Input.mousePosition = at;
			Input.mouseDown = true;
		}

		/// <summary>The finger's touch for the next frame; after it, the touch stays down as Stationary until Ended.</summary>
		public static void Touch (int fingerId, TouchPhase phase, Vector2 at) {
			Touch touch = new Touch { fingerId = fingerId, phase = phase, position = at };
			int i = Input.held.FindIndex(t => t.fingerId == fingerId);
			if (i < 0)
				Input.held.Add(touch);
			else
				Input.held[i] = touch;
		}

		/// <summary>One frame of 1/60 s of game time: Start, Update, due Invokes and coroutines, OnGUI.</summary>
		public static void Frame () {
			frame++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started) {
					b.started = true;
					Call(b, "Start");
				}
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.gameObject.activeInHierarchy)
					Call(b, "Update");
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && r.frame < frame && Time.time >= r.at - 0.0001f && r.owner.gameObject.activeInHierarchy)
					Step(r);
			GUI.matrix = Matrix4x4.identity;
			drawn.Clear();
			foreach (MonoBehaviour b in Behaviours())
				if (b.started) {
					drawing = b.gameObject;
					Call(b, "OnGUI");
				}
			Input.mouseDown = false;
			Input.held.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < Input.held.Count; i++)
				Input.held[i] = new Touch { fingerId = Input.held[i].fingerId, position = Input.held[i].position, phase = TouchPhase.Stationary };
		}

		/// <summary>Empties the scene, its coroutines and input; static state and prefs stay, as in the engine.</summary>
		public static void Clear () {
			objects.Clear();
			routines.Clear();
			drawn.Clear();
			Input.held.Clear();
			Input.mouseDown = false;
			levelToLoad = null;
		}

		static List<MonoBehaviour> Behaviours () {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		internal static void Run (MonoBehaviour owner, IEnumerator steps, bool invoke = false) {
			Step(new Routine { owner = owner, steps = steps, invoke = invoke });
		}

		/// <summary>Ends the owner's waiting coroutines, or its pending Invokes.</summary>
		internal static void Stop (MonoBehaviour owner, bool invokes) {
			routines.RemoveAll(r => r.owner == owner && r.invoke == invokes);
		}

		static void Step (Routine r) {
			routines.Remove(r);
			if (!r.steps.MoveNext())
				return;
			r.at = Time.time + (r.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
			r.frame = frame;
			routines.Add(r);
		}

		/// <summary>Calls the script's method by name, public or not; one that returns IEnumerator runs as a coroutine.</summary>
		internal static bool Call (MonoBehaviour b, string methodName) {
			MethodInfo method = b.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (method == null)
				return false;
			try {
				if (method.Invoke(b, null) is IEnumerator steps)
					Run(b, steps);
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}
	}
}
