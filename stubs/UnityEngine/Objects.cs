// Stand-in for Unity's engine (UnityEngine): objects, components and behaviours, as the game's scripts
// use them. It is not Unity; Engine.cs runs the frames.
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

		// Unity's `if (obj)`: false for null and for destroyed objects.
		public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

		public static void Destroy(Object obj) => Engine.Destroy(obj);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The cast throws for anything but a GameObject, unlike Unity, which also clones the
			// object behind a component and returns the matching component; rotation here is
			// copied as euler angles.
			GameObject copy = Engine.Copy((GameObject)original, null);
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.eulerAngles;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.Activated(this, !was);
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Takes components of inactive children too, unlike Unity, whose default call skips
		/// inactive objects.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : class =>
			components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToList()) Engine.Call(c, methodName, value);
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;

		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

		internal Component Clone() => (Component)MemberwiseClone();
	}

	public class Transform : Component
	{
		public Vector3 localPosition, localEulerAngles, localScale = Vector3.one;
		public readonly List<Transform> children = new List<Transform>();
		Transform mParent;

		// As in Unity, a new parent keeps the world position.
		public Transform parent
		{
			get => mParent;
			set
			{
				Vector3 p = position;
				mParent?.children.Remove(this);
				mParent = value;
				value?.children.Add(this);
				position = p;
			}
		}

		public Vector3 position
		{
			// The parent's position is simply added, unlike Unity, which also applies the parent's
			// rotation and scale; euler angles below add the same way.
			get => mParent == null ? localPosition : mParent.position + localPosition;
			set => localPosition = mParent == null ? value : value - mParent.position;
		}

		public Vector3 eulerAngles
		{
			get => mParent == null ? localEulerAngles : mParent.eulerAngles + localEulerAngles;
			set => localEulerAngles = mParent == null ? value : value - mParent.eulerAngles;
		}

		public Quaternion rotation => new Quaternion(eulerAngles);
		public Quaternion localRotation { get => new Quaternion(localEulerAngles); set => localEulerAngles = value.eulerAngles; }

		public void Rotate(Vector3 eulerAngles) => localEulerAngles += eulerAngles;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Timed { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });

		public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, body = routine });

		public static void print(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
