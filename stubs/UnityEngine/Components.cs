// Stand-in for Unity's engine (not Unity's code): the built-in components and assets that the game's
// scripts use. Nothing is drawn or heard; each keeps its state for the host's screen.
using System;

namespace UnityEngine
{
	/// <summary>A perspective view from its transform, vertical field of view 60 degrees, on Screen's size.</summary>
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main
		{
			get {
				foreach (GameObject go in Engine.objects) {
					Camera cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled && go.tag == "MainCamera" && go.activeInHierarchy && !go.destroyed) return cam;
				}
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		static float focal { get { return Screen.height / 2f / (float)Math.Tan(Math.PI / 6); } }

		public Ray ScreenPointToRay (Vector3 position)
		{
			Vector3 local = new Vector3((position.x - Screen.width / 2f) / focal, (position.y - Screen.height / 2f) / focal, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		/// <summary>Screen pixels, y up; z is the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(Screen.width / 2f + focal * local.x / local.z, Screen.height / 2f + focal * local.y / local.z, local.z);
		}
	}

	/// <summary>A box of the given size around its object's position.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = Vector3.one;

		internal bool Crosses (Collider other)
		{
			Vector3 d = transform.position - other.transform.position;
			for (int i = 0; i < 3; ++i)
				if (Math.Abs(d[i]) * 2 > size[i] + other.size[i]) return false;
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		internal bool sleeping;

		public void Sleep () { sleeping = true; }
		public void WakeUp () { sleeping = false; }
	}

	public class Animation : Behaviour
	{
		public string playing;

		public void Play (string animation) { playing = animation; }
		public void Stop (string name) { if (playing == name) playing = null; }
	}

	public class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = clip != null; }
		public void Stop () { isPlaying = false; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class ParticleEmitter : Component {}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public class GUIStyle {}
}
