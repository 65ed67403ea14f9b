// Stand-in for the game engine (not the engine): input, time, prefs, physics rays and GUI drawing,
// only the members that the scripts call. Output goes to standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Set by the host through Host.Tap and Host.Touch.</summary>
	public static class Input {
		public static Vector3 mousePosition;
		internal static bool mouseDown;
		internal static readonly List<Touch> held = new List<Touch>();

		public static Touch[] touches { get { return held.ToArray(); } }
		public static int touchCount { get { return held.Count; } }
		public static Touch GetTouch (int index) { return held[index]; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
	}

	public static class Screen {
		public static int width = 1280, height = 800;
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Application {
		/// <summary>Takes effect after the frame: the host reads Host.levelToLoad.</summary>
		public static void LoadLevel (string name) {
			Console.WriteLine("LoadLevel " + name);
			Host.levelToLoad = name;
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt (string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString (string key) { return prefs.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static void DeleteAll () { prefs.Clear(); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Resources {
		/// <summary>No art ships: a blank placeholder carrying the name (the scripts load sounds only).</summary>
		public static Object Load (string path) { return new AudioClip { name = path }; }
	}

	public static class QualitySettings {
		public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		static int level = names.Length - 1;

		public static int GetQualityLevel () { return level; }
		public static void SetQualityLevel (int index) {
			level = index;
			Console.WriteLine("Quality level " + names[index]);
		}
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public struct RaycastHit {
		public Transform transform;
		public float distance;
	}

	public static class Physics {
		public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance) {
			return Raycast(origin, direction, out RaycastHit hit, maxDistance);
		}

		/// <summary>Tests the ray against the box of each active BoxCollider and reports the nearest hit.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit { distance = maxDistance };
			Vector3 dir = direction * (1 / direction.magnitude);
			foreach (GameObject o in Host.objects) {
				BoxCollider box = o.GetComponent<BoxCollider>();
				if (!box || !o.activeInHierarchy)
					continue;
				float near = 0, far = hitInfo.distance;
				for (int i = 0; i < 3; i++) {
					float min = o.transform.position[i] - box.size[i] / 2 - origin[i], max = min + box.size[i];
					if (dir[i] == 0) {
						if (min > 0 || max < 0)
							far = -1;
						continue;
					}
					float t1 = min / dir[i], t2 = max / dir[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far)
					hitInfo = new RaycastHit { transform = o.transform, distance = near };
			}
			return hitInfo.transform;
		}
	}

	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.identity;

		/// <summary>Records the texture, where, and the turn that GUI.matrix gives it, for the host to show.</summary>
		public static void DrawTexture (Rect position, Texture image) {
			Host.drawn.Add((Host.drawing, image, position, (float)Math.Round(Math.Atan2(matrix.m10, matrix.m00) / Mathf.Deg2Rad, 2)));
		}
	}

	public static class GUIUtility {
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint) {
			float sin = (float)Math.Sin(angle * Mathf.Deg2Rad), cos = (float)Math.Cos(angle * Mathf.Deg2Rad);
			Matrix4x4 turn = new Matrix4x4 { m00 = cos, m01 = -sin, m10 = sin, m11 = cos };
			turn.m03 = pivotPoint.x - (cos * pivotPoint.x - sin * pivotPoint.y);
			turn.m13 = pivotPoint.y - (sin * pivotPoint.x + cos * pivotPoint.y);
			GUI.matrix = turn * GUI.matrix;
		}
	}
}
