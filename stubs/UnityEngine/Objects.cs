// A stand-in for the Unity engine's objects and components, only what the scripts in src/ and the host call; not the engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		public static void Destroy(Object obj) => Engine.objects.Remove(obj as GameObject);
	}

	public class GameObject : Object {
		public readonly List<Component> components = new List<Component>();
		public Transform transform;
		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}
		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this, name = name };
			components.Add(component);
			Engine.Send(component, "Awake");
			return component;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		// Calls the method, private ones too, on each component of this object.
		public void SendMessage(string methodName, object value = null) {
			foreach (Component component in components.ToArray()) Engine.Send(component, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }

	// The stand-in has no parents, so the local rotation is the rotation.
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);
		public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
	}

	public class Camera : Component {
		public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public class Collider : Component { }

	public class Collision { }

	// Moves freely above one flat ground, whose height the host sets, and stops on it.
	public class CharacterController : Collider {
		public float groundHeight;
		public bool isGrounded { get; private set; }
		public void Move(Vector3 motion) {
			Vector3 to = transform.position + motion;
			isGrounded = to.y <= groundHeight;
			if (isGrounded) to.y = groundHeight;
			transform.position = to;
		}
	}

	public static class Physics {
		public static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public class Texture2D : Object {
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class AudioClip : Object { }

	// Plays nothing: records each shot with the pitch then in force.
	public class AudioSource : Component {
		public float pitch = 1;
		public readonly List<(AudioClip clip, float volume, float pitch)> shots = new List<(AudioClip, float, float)>();
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) => shots.Add((clip, volumeScale, pitch));
	}
}
