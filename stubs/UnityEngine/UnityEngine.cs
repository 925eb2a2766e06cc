// A plain stand-in for the Unity engine, which these machines lack: only the members that src/ calls
// and the few that the host (example/) needs. No physics solver, renderer or mixer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy (Object o)
		{
			// Removes the object at once, where Unity destroys it at the end of the frame. Given a
			// component, this stub removes its whole GameObject, whereas Unity removes only that
			// component.
			GameObject.all.Remove (o as GameObject ?? ((Component)o).gameObject);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Only the name with "(Clone)", the tag, the position and the rotation are copied;
			// Unity would also clone all the components, which this copy lacks.
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.tag = ((GameObject)original).tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void DontDestroyOnLoad (Object o)
		{
			((GameObject)o).kept = true;
		}
	}

	public class GameObject : Object
	{
		// The live objects of the level, in the order they were made.
		public static List<GameObject> all = new List<GameObject> ();
		public string tag = "Untagged";
		public bool kept;
		public Transform transform = new Transform ();
		List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			all.Add (this);
		}

		public bool CompareTag (string tag)
		{
			return this.tag == tag;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SendMessage (string method, object value = null)
		{
			foreach (Component component in components.ToArray ()) {
				// A message with no receiving method is silently ignored here, where Unity reports
				// an error by default.
				MethodInfo m = component.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null)
					m.Invoke (component, value == null ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation;
		// The turn about z, in degrees.
		public float angle;

		public void Rotate (Vector3 eulers)
		{
			angle += eulers.z;
		}
	}

	public struct Vector2
	{
		public float x, y;
		public static Vector2 zero = new Vector2 (0, 0);

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 forward = new Vector3 (0, 0, 1);

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
	}

	public struct Quaternion
	{
	}

	public struct Rect
	{
		public Rect (float x, float y, float width, float height)
		{
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;

		// Mass 1: the force over one frame changes the velocity.
		public void AddForce (Vector2 force)
		{
			velocity = new Vector2 (velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;

		public void Play ()
		{
			PlayOneShot (clip);
		}

		public void PlayOneShot (AudioClip clip)
		{
			Console.WriteLine (gameObject.name + " plays " + clip.name);
		}
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Collider2D : Component
	{
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public enum KeyCode
	{
		A, D, I, J, L, S, T, Return, Joystick1Button0
	}

	// The host sets what is held in each frame.
	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode> (), pressed = new HashSet<KeyCode> ();
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static void Hold (HashSet<KeyCode> keys)
		{
			pressed = new HashSet<KeyCode> (keys.Except (held));
			held = keys;
		}

		public static bool GetKey (KeyCode key) { return held.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return pressed.Contains (key); }

		public static float GetAxisRaw (string axis)
		{
			float value;
			axes.TryGetValue (axis, out value);
			return value;
		}
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class GUI
	{
		public static void Label (Rect position, string text) { Console.WriteLine (text); }
	}

	public static class GUILayout
	{
		// The text of the button that the host clicks in this frame.
		public static string clicked;

		public static bool Button (string text)
		{
			Console.WriteLine ("[" + text + "]");
			return text == clicked;
		}
	}

	public static class Application
	{
		public static string loadedLevelName, levelAsked;
		public static bool quit;

		public static void LoadLevel (string name) { levelAsked = name; }
		public static void Quit () { quit = true; }
	}
}
