//stand-in for the game engine (UnityEngine), which can't be had here: only the members that the
//scripts call, doing plainly what the engine would, and keeping what it would show for the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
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
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		//the object goes at the end of the frame
		public static void Destroy(Object obj)
		{
			// In this stub only GameObjects are taken out later, whereas Unity also removes
			// destroyed components.
			Engine.destroyed.Add(obj);
		}
	}

	public class Texture : Object {}

	public class Texture2D : Texture {}

	public class AudioClip : Object {}

	public class Material
	{
		public Texture mainTexture;
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioSource : Component
	{
		//the sounds played, for the host to read
		public List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			played.Add(clip);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		//runs at once to its first yield, then on from the frame step
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(this, routine);
		}
	}

	//an orthographic view down +z from the camera's position
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				List<Camera> cameras = Engine.All<Camera>();
				// In this stub this gives the first camera of any kind. Unity gives the first
				// enabled camera tagged MainCamera.
				return cameras.Count > 0 ? cameras[0] : null;
			}
		}

		float unitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 eye = transform.position;
			Vector3 origin = new Vector3(eye.x + (position.x - Screen.width / 2f) * unitsPerPixel,
				eye.y + (position.y - Screen.height / 2f) * unitsPerPixel, eye.z);
			return new Ray(origin, new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3(Screen.width / 2f + (position.x - eye.x) / unitsPerPixel,
				Screen.height / 2f + (position.y - eye.y) / unitsPerPixel, position.z - eye.z);
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> live = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public Renderer renderer;
		public AudioSource audio;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			// Unlike Unity, where a new GameObject has only a Transform, every object here also
			// gets a Renderer and an AudioSource.
			renderer = AddComponent<Renderer>();
			audio = AddComponent<AudioSource>();
			live.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public static GameObject Find(string name)
		{
			return live.Find(o => o.name == name);
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		//the public GUIStyle fields left null are created, as the serializer does for scene objects
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			foreach (FieldInfo field in typeof(T).GetFields())
				if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null)
					field.SetValue(component, new GUIStyle());
			components.Add(component);
			return component;
		}
	}

	public static class Resources
	{
		//a texture for each file that the project ships in Resources/
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0)
				return null;
			// In this stub any matching file yields a Texture that carries only the path as its
			// name.
			return new Texture { name = path };
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			// In this stub the values live in memory only, while Unity saves them on disk.
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	//one finger, set by the host between frames; it counts as mouse button 0, as on a phone
	public static class Input
	{
		static bool down;
		static int pressFrame = -1, liftFrame = -1;
		static Vector2 point;

		public static int touchCount { get { return down ? 1 : 0; } }
		public static Vector3 mousePosition { get { return point; } }

		public static Touch GetTouch(int index)
		{
			return new Touch { position = point };
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && down && pressFrame == Time.frameCount;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && !down && liftFrame == Time.frameCount;
		}

		public static void Press(Vector3 position)
		{
			if (!down)
				pressFrame = Time.frameCount;
			down = true;
			point = new Vector2(position.x, position.y);
		}

		public static void Lift()
		{
			if (down)
				liftFrame = Time.frameCount;
			down = false;
		}
	}

	public static class Time
	{
		/// <summary>
		/// In this stub every frame lasts exactly 1/32 s, unlike Unity's measured frame time.
		/// </summary>
		public static float deltaTime = 1 / 32f;
		public static float time;
		public static int frameCount;
	}

	//a portrait phone
	public static class Screen
	{
		public static int width = 480;
		public static int height = 800;
	}

	public static class Mathf
	{
		public static float Clamp01(float value)
		{
			return Math.Max(0, Math.Min(1, value));
		}
	}

	public static class Random
	{
		static System.Random numbers = new System.Random();

		public static int Range(int min, int max)
		{
			return numbers.Next(min, max);
		}
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;
		//the labels drawn in the last OnGUI pass, for the host to read
		public static List<string> labels = new List<string>();

		public static void Label(Rect position, string text, GUIStyle style)
		{
			// In this stub the position and style are ignored, and nothing is drawn.
			labels.Add(text);
		}

		public static void DrawTexture(Rect position, Texture image) {}
	}

	//what the engine would do is kept for the host, which loads the level at the end of the frame
	public static class Application
	{
		public static string levelRequested;
		public static bool quitRequested;
		public static List<string> openedURLs = new List<string>();

		public static void LoadLevel(string name)
		{
			// In this stub the level is only recorded for the host, and Unity's load does not
			// happen here.
			levelRequested = name;
		}

		public static void Quit()
		{
			quitRequested = true;
		}

		public static void OpenURL(string url)
		{
			openedURLs.Add(url);
		}
	}

	public class WWW
	{
		public static string EscapeURL(string s)
		{
			return System.Net.WebUtility.UrlEncode(s);
		}
	}

	public static class Physics
	{
		//the nearest box collider ahead, within the distance, whose x/y span holds the ray's origin
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float nearest = distance;
			foreach (BoxCollider box in Engine.All<BoxCollider>())
			{
				Vector3 at = box.transform.position;
				// In this stub the ray's direction is ignored and every ray is treated as pointing
				// along +z, with only box colliders tested, unlike Unity's Physics.Raycast.
				float ahead = at.z - ray.origin.z;
				if (Math.Abs(ray.origin.x - at.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - at.y) <= box.size.y / 2
					&& ahead >= 0 && ahead <= nearest)
				{
					nearest = ahead;
					hitInfo.transform = box.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}
}
