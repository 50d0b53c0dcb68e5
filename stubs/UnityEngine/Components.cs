// Stand-in for Unity's built-in components (UnityEngine): an orthographic camera, box colliders,
// rigidbodies that hold velocities (no physics runs), renderers with one material, audio as printed lines.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
		public static Camera mainCamera => main;

		// Screen pixels per world unit: orthographicSize units from the centre to the top edge.
		float scale => Screen.height / 2f / orthographicSize;

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(Screen.width / 2f + d.x * scale, Screen.height / 2f + d.y * scale, d.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (position.x - Screen.width / 2f) / scale, c.y + (position.y - Screen.height / 2f) / scale, c.z), new Vector3(0, 0, 1));
		}
	}

	// A box of `size` centred on its object.
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out Color c) ? c : default;
		public void SetColor(string propertyName, Color color) => colors[propertyName] = color;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; Console.WriteLine(name + " plays"); }
		public void Stop() { isPlaying = false; Console.WriteLine(name + " stops"); }
	}
}
