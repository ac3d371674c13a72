// Stand-in for Unity's engine (UnityEngine), part one: objects, components, transforms and behaviours,
// with only the members that the game's scripts, the iTween replacement, the tk2d stand-in and the host
// call. Scenes are not loaded: GameObject.Find makes a blank placeholder for a name the level lacks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object tests false, as in Unity.
		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj)
				Player.Destroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.transform.position = position;
			foreach (Component part in source.components.Where(part => !(part is Transform)).ToArray())
				clone.Attach(part.CopyFor(clone));
			return clone;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Player.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		// The live object of that name, or a blank placeholder for what the scene would have held.
		public static GameObject Find(string name)
		{
			return Player.Find(name) ?? new GameObject(name);
		}

		// An engine or plug-in component that the object lacks is added blank; a game script only when added.
		public T GetComponent<T>() where T : Component
		{
			T found = components.OfType<T>().FirstOrDefault();
			if (found == null && typeof(T).Assembly == typeof(GameObject).Assembly)
				found = AddComponent<T>();
			return found;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(required.type.IsInstanceOfType))
					AddComponent(required.type);
			return Attach((Component)Activator.CreateInstance(componentType));
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (!Player.Send(this, methodName, value))
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				Player.Call(behaviour, "Awake", null);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		internal Component CopyFor(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			if (copy is MonoBehaviour behaviour)
				behaviour.started = false;
			return copy;
		}
	}

	// World position = parent's position + local position (parents neither turn nor scale their children).
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 angles;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Degrees(value.x), Degrees(value.y), Degrees(value.z)); }
		}

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void Rotate(Vector3 eulers)
		{
			eulerAngles = angles + eulers;
		}

		static float Degrees(float angle)
		{
			return angle - 360f * (float)Math.Floor(angle / 360f);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Player.StartCoroutine(this, routine);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}
}
