// A stand-in for the Unity engine's objects and components: only the members that src/ calls.
// It draws nothing, simulates no physics and outputs no sound; each outward effect is a line in Engine.log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

		public static void Destroy(Object obj) => Destroy(obj, 0);

		public static void Destroy(Object obj, float seconds) => Engine.destroys.Add((obj, Engine.now + (decimal)seconds));

		// A copy of the original object with a copy of each component, its public fields carried over.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here and only public instance fields carry over,
			// unlike Unity, which clones any Object and its serialized private fields too.
			GameObject from = (GameObject)original;
			GameObject copy = new GameObject(from.name) { tag = from.tag, transform = { position = position, rotation = rotation } };
			foreach (Component component in from.components)
			{
				Component added = copy.AddComponent(component.GetType());
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					field.SetValue(added, field.GetValue(component));
				}
			}
			Engine.Log("create " + copy.name);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		public Transform transform = new Transform();

		internal List<Component> components = new List<Component>();

		// A new object is in the scene; a host keeps a prefab out with Engine.objects.Remove.
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Engine.objects.Add(this);
			foreach (Type type in components)
			{
				AddComponent(type);
			}
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.FindAll(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));

		public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));

		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

		public ParticleEmitter particleEmitter => (ParticleEmitter)GetComponent(typeof(ParticleEmitter));

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
	}

	public class Transform
	{
		public Vector3 position;

		public Quaternion rotation;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
	}

	public class Rigidbody : Component
	{
		public void AddForce(float x, float y, float z) => Engine.Log($"force {gameObject.name} {new Vector3(x, y, z)}");

		// A push away from the centre, of power x (1 - distance / radius); none beyond the radius.
		public void AddExplosionForce(float power, Vector3 centre, float radius)
		{
			Vector3 away = transform.position - centre;
			float distance = away.magnitude;
			if (distance <= radius)
			{
				float push = power * (radius - distance) / radius;
				AddForce(away.x * push / distance, away.y * push / distance, away.z * push / distance);
			}
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play() => PlayOneShot(clip);

		public void PlayOneShot(AudioClip clip) => Engine.Log("sound " + clip.name);
	}

	public class ParticleEmitter : Component
	{
		public bool emit
		{
			set => Engine.Log($"emit {gameObject.name} {(value ? "on" : "off")}");
		}
	}

	public class Renderer : Component
	{
		private Material shown;

		public Material material => shown ?? (shown = new Material { name = gameObject.name });
	}

	public class Material : Object
	{
		public Texture mainTexture
		{
			set => Engine.Log($"texture {name} {value.name}");
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public byte[] bytes = new byte[0];
	}

	public static class Physics
	{
		/// <summary>
		/// Measures from each object's position and returns all its colliders, whereas Unity tests
		/// each collider's own shape against the sphere.
		/// </summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius) => Engine.objects
			.Where(o => (o.transform.position - position).magnitude <= radius)
			.SelectMany(o => o.components.OfType<Collider>()).ToArray();
	}

	// Reads the file that a file:/// url names, at once; a coroutine that yields it goes on next frame.
	public class WWW
	{
		public string error;

		public Texture2D texture = new Texture2D { name = "" };

		/// <summary>
		/// Reads the file at once in the constructor, whereas Unity's WWW loads in the background
		/// and is done only when isDone turns true.
		/// </summary>
		public WWW(string url)
		{
			try
			{
				string path = Path.GetFullPath(url.Substring("file:///".Length));
				texture = new Texture2D { name = Path.GetFileName(path), bytes = File.ReadAllBytes(path) };
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
