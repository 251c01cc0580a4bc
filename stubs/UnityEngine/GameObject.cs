// Stand-in for the engine's GameObject: components, tags, activation and the scene searches.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool inScene;
		internal bool keptOnLoad;
		string tagValue = "Untagged";

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			objectName = name;
			components.Add(new Transform { go = this });
			this.inScene = inScene;
			if (inScene)
				Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		// As in the engine, a tag must be named: a null tag throws.
		public string tag { get { return tagValue; } set { tagValue = value ?? throw new ArgumentNullException("tag"); } }
		public bool activeSelf { get { return activeSelfValue; } }
		internal bool activeInHierarchy { get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool live { get { return inScene && !destroyed && activeInHierarchy; } }

		public NetworkView networkView { get { return GetComponent<NetworkView>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public bool CompareTag(string tag) { return tagValue == tag; }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		internal Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public T GetComponentInChildren<T>()
		{
			foreach (GameObject go in Tree(this, true))
			{
				Component c = go.GetComponent(typeof(T));
				if (c != null)
					return (T)(object)c;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return Tree(this, true).SelectMany(go => go.components).OfType<T>().ToArray();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				Component c = t.gameObject.activeInHierarchy ? t.gameObject.GetComponent(typeof(T)) : null;
				if (c != null)
					return (T)(object)c;
			}
			return default(T);
		}

		internal static IEnumerable<GameObject> Tree(GameObject root, bool activeOnly)
		{
			if (activeOnly && !root.activeInHierarchy)
				yield break;
			yield return root;
			foreach (Transform child in root.transform.children.ToArray())
				foreach (GameObject go in Tree(child.gameObject, activeOnly))
					yield return go;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(need.m_Type0) == null)
					AddComponent(need.m_Type0);
			Component c = typeof(Transform).IsAssignableFrom(type) ? ReplaceTransform(type) : Attach(type);
			if (live && c is MonoBehaviour)
				Engine.Wake((MonoBehaviour)c);
			return c;
		}

		internal Component Attach(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is NetworkView)
				((NetworkView)c).viewID = new NetworkViewID { id = ++Engine.lastViewID };
			if (c is MonoBehaviour)
				Object.FillSavedFields((MonoBehaviour)c);
			if (c is MonoBehaviour && inScene)
				Engine.behaviours.Add((MonoBehaviour)c);
			return c;
		}

		// A RectTransform takes the place of the plain Transform, keeping its place in the tree.
		internal Transform ReplaceTransform(Type type)
		{
			Transform old = transform;
			var t = (Transform)Activator.CreateInstance(type, true);
			t.go = this;
			t.localPosition = old.localPosition;
			t.localRotation = old.localRotation;
			t.localScale = old.localScale;
			t.children.AddRange(old.children);
			foreach (Transform child in t.children)
				child.parentValue = t;
			if (old.parent != null)
				old.parent.children[old.parent.children.IndexOf(old)] = t;
			t.parentValue = old.parent;
			components[0] = t;
			return t;
		}

		public void SetActive(bool value)
		{
			if (value == activeSelfValue)
				return;
			GameObject[] wasLive = GameObject.Tree(this, true).Where(g => g.live).ToArray();
			activeSelfValue = value;
			if (!value)
				Engine.Deactivate(wasLive);
			if (value && live)
				Engine.Activate(this);
		}

		internal void EnterScene()
		{
			foreach (GameObject go in Tree(this, false))
			{
				go.inScene = true;
				Engine.objects.Add(go);
				Engine.behaviours.AddRange(go.components.OfType<MonoBehaviour>());
			}
			if (live)
				Engine.Activate(this);
		}

		/// <summary>
		/// A message with no receiver is dropped silently, while Unity logs an error by default.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			if (!live)
				return;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
				Engine.Call(mb, methodName, value);
		}

		/// <summary>
		/// Matches the whole name only, while Unity also accepts a path through children with '/'.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(go => go.name == name && go.live);
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(go => go.tagValue == tag && go.live);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(go => go.tagValue == tag && go.live).ToArray();
		}
	}
}
