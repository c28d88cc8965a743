// Stands in for the game engine (UnityEngine): scene objects, their components and the scripts'
// base classes, with only the members that src/ and stubs/ call. EngineLoop keeps them live.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Equality is not overloaded here, so a destroyed object never compares equal to null, unlike
	/// Unity.
	/// </summary>
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a GameObject is queued for removal; destroying a component does nothing in this
		/// stub, unlike Unity, which removes it.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (obj is GameObject) {
				EngineLoop.destroyed.Add ((GameObject)obj);
			}
		}

		/// <summary>
		/// Only the name, tag, position and rotation are copied here; Unity clones the object with
		/// its components and children.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.tag = ((GameObject)original).tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			EngineLoop.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		/// <summary>
		/// Awake is not run at once here, as Unity does on an active object; it waits for the next
		/// frame or load.
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			return EngineLoop.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		public Vector3 position;
		public Quaternion rotation;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke (string methodName, float time)
		{
			EngineLoop.invokes.Add (new EngineLoop.Invocation { script = this, method = methodName, time = time });
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class Animator : Behaviour
	{
		public readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip)
		{
			Debug.Log ("AudioSource.PlayOneShot(" + clip.name + ")");
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}
}
