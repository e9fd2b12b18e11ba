// Stand-in for the Unity engine, which is not on these machines: objects, components and the
// scene graph, with only the members the game's scripts call. Nothing is rendered.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		internal virtual bool dead {
			get { return destroyed; }
		}

		// A destroyed object compares equal to null, as the engine's do.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.dead;
			bool bNull = (object)b == null || b.dead;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		internal Object CopyFields ()
		{
			return (Object)MemberwiseClone ();
		}

		/// <summary>
		/// Removed at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Host.destroyQueue.Add (obj);
		}

		public static T Instantiate<T> (T original) where T : Object
		{
			return (T)(Object)Host.Clone ((GameObject)(Object)original, null, null);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return Host.Clone ((GameObject)original, position, rotation);
		}

		public static T FindObjectOfType<T> () where T : Component
		{
			foreach (GameObject go in Host.scene)
				if (go.activeInHierarchy && go.GetComponent<T> () != null)
					return go.GetComponent<T> ();
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool prefab;
		public string tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Host.scene.Add (this);
		}

		public Transform transform {
			get { return (Transform)components [0]; }
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// The first activation runs Awake, then OnEnable; a deactivation runs OnDisable.
		/// </summary>
		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Host.Switch (this, value);
		}

		public bool CompareTag (string other)
		{
			return tag == other;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour && Host.IsLive (this))
				Host.Wake (new List<GameObject> { this });
			return c;
		}

		/// <summary>
		/// Calls the method, private or not, on each script of the object: the way the host hands
		/// on OnTriggerEnter, OnTriggerStay, OnTriggerExit and OnCollisionEnter.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour)
					Host.Call ((MonoBehaviour)c, methodName, value);
		}

		/// <summary>
		/// An active object by name, or by a path of names such as "Willages/North".
		/// </summary>
		public static GameObject Find (string path)
		{
			string[] names = path.Split ('/');
			foreach (GameObject go in Host.scene) {
				Transform t = go.transform;
				int i = names.Length - 1;
				while (i >= 0 && t != null && t.name == names [i]) {
					t = t.parent;
					i--;
				}
				if (i < 0 && go.activeInHierarchy)
					return go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			List<GameObject> found = new List<GameObject> ();
			foreach (GameObject go in Host.scene)
				if (go.activeInHierarchy && go.tag == tag)
					found.Add (go);
			return found.ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		internal override bool dead {
			get { return destroyed || gameObject.destroyed; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public bool CompareTag (string other)
		{
			return gameObject.CompareTag (other);
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		/// <summary>
		/// This object's and its active descendants' components of that type.
		/// </summary>
		public T[] GetComponentsInChildren<T> () where T : Component
		{
			List<T> found = new List<T> ();
			foreach (GameObject go in Host.Subtree (gameObject))
				if (go.activeInHierarchy && go.GetComponent<T> () != null)
					found.Add (go.GetComponent<T> ());
			return found.ToArray ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void StartCoroutine (IEnumerator routine)
		{
			Host.StartCoroutine (this, routine);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Positions are world positions: a parent does not carry its children.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
		}

		public void LookAt (Transform target)
		{
			LookAt (target.position);
		}

		public void LookAt (Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation (worldPosition - position, Vector3.up);
		}
	}
}
