// Stand-in for the game engine (not the engine): scene objects and the components that the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Only a null reference counts as false. Unity also treats a destroyed object as null.
		/// </summary>
		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null); }
		public static bool operator == (Object a, Object b) { return ReferenceEquals(a, b); }
		public static bool operator != (Object a, Object b) { return !ReferenceEquals(a, b); }
		public override bool Equals (object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode () { return base.GetHashCode(); }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		/// <summary>As in the engine, a new object joins the scene.</summary>
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) { activeSelf = value; }

		/// <summary>
		/// No Awake is called here, as Unity would call it at once; the script's Start runs at the
		/// next Host.Frame.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		public T[] GetComponents<T> () where T : Component { return components.OfType<T>().ToArray(); }

		public static GameObject Find (string name) { return Host.objects.Find(o => o.name == name && o.activeInHierarchy); }
		public static GameObject FindWithTag (string tag) { return Host.objects.Find(o => o.tag == tag && o.activeInHierarchy); }

		/// <summary>Calls the method on every script of this object that has it.</summary>
		public void SendMessage (string methodName) {
			bool received = false;
			foreach (Component c in components.ToArray())
				received |= c is MonoBehaviour && Host.Call((MonoBehaviour)c, methodName);
			if (!received)
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	}

	public class Transform : Component {
		/// <summary>
		/// The position is a plain world-space field, so moving a parent leaves its children where
		/// they are, unlike Unity.
		/// </summary>
		public Vector3 position;
		/// <summary>Only the turn about the vertical axis (y) is used.</summary>
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;

		public Vector3 TransformDirection (Vector3 d) {
			float sin = (float)Math.Sin(eulerAngles.y * Mathf.Deg2Rad), cos = (float)Math.Cos(eulerAngles.y * Mathf.Deg2Rad);
			return new Vector3(d.x * cos + d.z * sin, d.y, d.z * cos - d.x * sin);
		}

		/// <summary>
		/// This sets only the turn about y, so the target's height is ignored, whereas Unity also
		/// tilts toward it.
		/// </summary>
		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			eulerAngles = new Vector3(0, (float)(Math.Atan2(d.x, d.z) / Mathf.Deg2Rad), 0);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) { Host.Run(this, routine); }
		public void Invoke (string methodName, float time) { Host.Run(this, Later(methodName, time), true); }
		public void StopAllCoroutines () { Host.Stop(this, false); }
		public void CancelInvoke () { Host.Stop(this, true); }
		public static void print (object message) { Debug.Log(message); }

		IEnumerator Later (string methodName, float time) {
			yield return new WaitForSeconds(time);
			Host.Call(this, methodName);
		}
	}

	/// <summary>position (screen fractions) comes from the transform; the size from pixelInset.</summary>
	public class GUITexture : Component {
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 1);
		public Rect pixelInset;

		public Rect GetScreenRect () {
			return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Component {
		public string text = "";
		public int fontSize;
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public class BoxCollider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float pitch = 1;

		public void Play () { Console.WriteLine("Sound " + (clip ? clip.name : "none") + " from " + name); }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Console.WriteLine("Sound " + (clip ? clip.name : "none") + " at " + position); }
	}
}
