// Stand-in for Unity's engine (not Unity's code): objects, components and the scene hierarchy,
// with only what the game's scripts call. Engine.cs runs the frames.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string mName = "";

		public virtual string name { get { return mName; } set { mName = value; } }

		public static implicit operator bool (Object o) { return o != null; }

		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals(this, o) || o == null && destroyed; }
		public override int GetHashCode () { return base.GetHashCode(); }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object obj) { if (obj != null) Engine.doomed.Add(obj); }

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keep = true;
		}

		public static Object Instantiate (Object original)
		{
			// Only a GameObject can be copied here; a Component passed in fails the cast with
			// InvalidCastException, whereas Unity clones the component's whole object and returns
			// the copied component.
			return ((GameObject)original).Copy(null);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = (GameObject)Instantiate(original);
			go.transform.position = position;
			go.transform.rotation = rotation;
			return go;
		}

		internal Object Clone () { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keep;
		bool mActive = true;
		public string tag = "Untagged";
		public Transform transform;

		/// <summary>A new object is in the scene; Engine.Prefab takes a template out of it.</summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy { get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes here, whereas Unity also calls OnEnable or OnDisable on the
		/// object's scripts when the state changes.
		/// </summary>
		public void SetActive (bool value) { mActive = value; }

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components) if (c is T && !c.destroyed) return (T)c;
			return null;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>Calls the method on each script of this object, if it has one.</summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Engine.Call((MonoBehaviour)c, methodName, value);
		}

		public static GameObject Find (string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy && !go.destroyed) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.objects.FindAll(go => go.tag == tag && go.activeInHierarchy && !go.destroyed).ToArray();
		}

		internal GameObject Copy (Transform parent)
		{
			GameObject go = new GameObject(name + (parent == null ? "(Clone)" : ""));
			go.tag = tag;
			go.mActive = mActive;
			go.transform.parent = parent;
			go.transform.localPosition = transform.localPosition;
			go.transform.localRotation = transform.localRotation;
			go.transform.localScale = transform.localScale;
			foreach (Component c in components) {
				if (c is Transform) continue;
				Component copy = (Component)c.Clone();
				copy.gameObject = go;
				go.components.Add(copy);
			}
			for (int i = 0; i < transform.childCount; ++i) transform.GetChild(i).gameObject.Copy(go.transform);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			List<T> found = new List<T>();
			T own = GetComponent<T>();
			if (own != null) found.Add(own);
			// Inactive children are searched too here, whereas Unity's overload without arguments
			// leaves out components on inactive objects.
			for (int i = 0; i < transform.childCount; ++i) found.AddRange(transform.GetChild(i).GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the first step now and one more each frame.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext()) Engine.coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
		}

		public void Invoke (string methodName, float time) { InvokeRepeating(methodName, time, 0); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			Engine.timers.RemoveAll(t => t.owner == this && t.method == methodName);
		}
	}

	public class Transform : Component
	{
		Transform mParent;
		readonly List<Transform> mChildren = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Keeps the world position and rotation when the parent changes.</summary>
		public Transform parent
		{
			get { return mParent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (mParent != null) mParent.mChildren.Remove(this);
				mParent = value;
				if (value != null) value.mChildren.Add(this);
				position = p;
				rotation = r;
			}
		}

		public int childCount { get { return mChildren.Count; } }
		public Transform GetChild (int index) { return mChildren[index]; }

		public Vector3 position
		{
			// The parent's localScale is ignored here, so a scaled parent does not stretch child
			// positions as it does in Unity.
			get { return mParent == null ? localPosition : mParent.position + mParent.rotation * localPosition; }
			set { localPosition = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * (value - mParent.position); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}
	}
}
