// A plain stand-in for the Unity engine (4.x API), which can't be had here: the objects, their
// components and the members that the game's scripts and the example's engine part call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		public static implicit operator bool(Object o)
		{
			return (object)o != null;
		}

		/// <summary>Clones a GameObject with its tag, transform and components (fields copied) into the
		/// scene, and runs the clone's Awake as the engine does for a prefab.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = source.transform.position;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			foreach (Component component in source.components.Skip(1))
				copy.add(component.copy());
			copy.SendMessage("Awake");
			return copy;
		}
	}

	public class GameObject : Object
	{
		/// <summary>The objects in the scene, in creation order: found by tag and run by the host's frames.</summary>
		public static readonly List<GameObject> liveObjects = new List<GameObject>();

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			liveObjects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			add(component);
			return component;
		}

		internal void add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return liveObjects.FirstOrDefault(o => o.CompareTag(tag));
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public Animation animation { get { return GetComponent<Animation>(); } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>Calls the method of that name, private ones included, on each script of the object
		/// that has one; value is its argument, where it takes one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) {
				MethodInfo method;
				if (!methods.TryGetValue((script.GetType(), methodName), out method)) {
					method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					methods[(script.GetType(), methodName)] = method;
				}
				if (method != null)
					method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }

		internal Component copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour { }

	public class Light : Behaviour { }

	public class Collider : Component { }

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Material : Object { }

	public class AudioClip : Object { }

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	/// <summary>There is no speaker: playing writes one line naming the object and the clip.</summary>
	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play()
		{
			Console.WriteLine("sound: " + gameObject.name + " plays " + clip.name);
		}
	}

	public class AnimationState
	{
		public float speed = 1, time, length;
	}

	/// <summary>There is no animator: playing writes one line naming the object, the state, its speed and time.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] { get { return states.GetValueOrDefault(name); } }

		public void AddClip(string name, float length)
		{
			states[name] = new AnimationState { length = length };
		}

		public void Play(string name)
		{
			Console.WriteLine("animation: " + gameObject.name + " plays " + name + " at speed " + this[name].speed + " from time " + this[name].time);
		}
	}

	public class Transform : Component
	{
		public Vector3 position, localEulerAngles;

		public void Rotate(float x, float y, float z)
		{
			localEulerAngles = new Vector3(localEulerAngles.x + x, localEulerAngles.y + y, localEulerAngles.z + z);
		}

		/// <summary>Unity's left-handed, Y-up axes: yaw 0 faces +Z, yaw 90 faces +X, a positive x angle
		/// tilts the view down.</summary>
		public Vector3 forward
		{
			get {
				double pitch = localEulerAngles.x * Math.PI / 180, yaw = localEulerAngles.y * Math.PI / 180;
				return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
			}
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
