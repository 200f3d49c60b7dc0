// Stand-in for the Unity engine: objects, components, behaviours and transforms, with only the
// members that the game's scripts and the example host call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Only a GameObject is removed here, at once and with its children. Unity also destroys a
		/// component given to it and waits until the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
				go.Remove();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Component component = target as Component;
			GameObject go = component != null ? component.gameObject : (GameObject)target;
			while (go.transform.parent != null)
				go = go.transform.parent.gameObject;
			go.kept = true;
		}

		// Copies the whole tree of the original's object; a component gives back its own copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			GameObject copy = source.Copy(null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (component == null)
				return copy;
			return copy.components[source.components.IndexOf(component)];
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		internal bool destroyed;
		public bool active = true;
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name)
		{
			// Matches the whole name only, unlike Unity, which also takes a path with "/" through
			// the hierarchy.
			return Engine.objects.Find(go => go.name == name && go.active);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T)
					return (T)component;
			return null;
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform)
				child.gameObject.SetActiveRecursively(state);
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.active = active;
			copy.layer = layer;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			for (int i = 1; i < components.Count; i++)
			{
				Component component = components[i].Copy();
				component.gameObject = copy;
				copy.components.Add(component);
			}
			foreach (Transform child in transform)
				child.gameObject.Copy(copy.transform);
			return copy;
		}

		internal void Remove()
		{
			destroyed = true;
			Engine.objects.Remove(this);
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Remove();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }

		internal virtual Component Copy()
		{
			return (Component)MemberwiseClone();
		}

		// What the screen shows of this component, or null.
		internal virtual string Shown()
		{
			return null;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		/// <summary>
		/// Returns nothing here, where Unity returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(new Engine.Routine { owner = this, steps = routine });
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// Setting the parent keeps the world position and rotation, as Unity does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
