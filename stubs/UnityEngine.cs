// Stand-in for the Unity engine (its version 4 API), not the real one. It holds only the members
// that the game's scripts call, written from those calls, so that the scripts build and run on .NET.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public class Object
	{
		private static int s_NextID;
		private int m_ID = ++s_NextID;
		internal bool m_Destroyed;

		public virtual string name { get; set; }

		public int GetInstanceID()
		{
			return m_ID;
		}

		// False for null and for an object that was destroyed.
		public static implicit operator bool(Object obj)
		{
			return (object)obj != null && !obj.m_Destroyed;
		}

		// A deep copy of a GameObject with its children and components, put in the scene and woken.
		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here, and any other Object throws; the copy keeps
			// the same name, where Unity clones any Object and adds "(Clone)".
			GameObject copy = ((GameObject)original).Copy(null);
			copy.Awaken();
			return copy;
		}

		public static void Destroy(Object obj)
		{
			if ((object)obj == null)
			{
				return;
			}
			// Destruction happens at once in this stub, while Unity destroys the object at the end
			// of the current frame.
			if (obj is GameObject)
			{
				((GameObject)obj).transform.parent = null;
				((GameObject)obj).Remove();
			}
			else if (obj is Component)
			{
				((Component)obj).gameObject.m_Components.Remove((Component)obj);
			}
			obj.m_Destroyed = true;
		}

		internal Object Clone()
		{
			Object copy = (Object)MemberwiseClone();
			copy.m_ID = ++s_NextID;
			return copy;
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver,
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> s_Scene = new List<GameObject>();
		// Set while Resources builds a prefab, which stays out of the scene.
		internal static bool s_Loading;
		internal readonly List<Component> m_Components = new List<Component>();
		private bool m_Active = true;
		private bool m_InScene;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			m_InScene = !s_Loading;
			if (m_InScene)
			{
				s_Scene.Add(this);
			}
			Transform transform = new Transform();
			transform.m_GameObject = this;
			m_Components.Add(transform);
		}

		public Transform transform { get { return (Transform)m_Components[0]; } }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public bool activeSelf { get { return m_Active; } }

		public bool activeInHierarchy
		{
			get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			m_Active = value;
		}

		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			component.m_GameObject = this;
			m_Components.Add(component);
			// Awake runs even on an inactive object here, whereas Unity waits until the object is
			// first active.
			if (m_InScene)
			{
				component.OnAwake();
			}
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in m_Components)
			{
				if (component is T)
				{
					return (T)component;
				}
			}
			return null;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		// Calls the method on every component that has it, with the value when one is given.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component component in m_Components.ToArray())
			{
				received |= value == null ? Engine.Call(component, methodName) : Engine.Call(component, methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.m_Active = m_Active;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.parent = parent;
			foreach (Component component in m_Components)
			{
				if (component is Transform)
				{
					continue;
				}
				Component clone = (Component)component.Clone();
				clone.m_GameObject = copy;
				if (clone is MonoBehaviour)
				{
					((MonoBehaviour)clone).m_Started = false;
				}
				copy.m_Components.Add(clone);
			}
			foreach (Transform child in transform.m_Children)
			{
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}

		internal void Awaken()
		{
			foreach (Component component in m_Components.ToArray())
			{
				component.OnAwake();
			}
			foreach (Transform child in transform.m_Children.ToArray())
			{
				child.gameObject.Awaken();
			}
		}

		internal void Remove()
		{
			s_Scene.Remove(this);
			m_Destroyed = true;
			foreach (Component component in m_Components)
			{
				component.m_Destroyed = true;
			}
			foreach (Transform child in transform.m_Children)
			{
				child.gameObject.Remove();
			}
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }

		public override string name
		{
			get { return m_GameObject.name; }
			set { m_GameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return m_GameObject.GetComponent<T>();
		}

		internal virtual void OnAwake()
		{
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so switching it calls no OnEnable or OnDisable as Unity's property
		/// does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Started;

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		internal override void OnAwake()
		{
			Engine.Call(this, "Awake");
		}
	}

	public class Transform : Component
	{
		private Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			// Only positions are added up, while Unity also applies each parent's rotation and
			// scale.
			get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
			set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
		}

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				if (m_Parent != null)
				{
					m_Parent.m_Children.Remove(this);
				}
				// The local position is kept, so the world position moves; Unity's parent setter
				// keeps the world position instead.
				m_Parent = value;
				if (value != null)
				{
					value.m_Children.Add(this);
				}
			}
		}

		// Finds a descendant by a path of names such as "a/b/c"; null when one is missing.
		public Transform FindChild(string name)
		{
			Transform found = this;
			foreach (string part in name.Split('/'))
			{
				found = found.m_Children.Find(child => child.name == part);
				if (found == null)
				{
					return null;
				}
			}
			return found;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
	}

	public class ParticleEmitter : Component
	{
		public int particleCount;

		public void Emit()
		{
			// Adds one particle that never dies, while Unity's Emit spawns a random number between
			// the emitter's limits.
			particleCount++;
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	// Plays against Time: it is playing until the clip's length has passed, or for good with loop.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool playOnAwake = true;
		private float m_End = -1;

		public bool isPlaying { get { return Time.time < m_End; } }

		public void Play()
		{
			m_End = loop ? float.MaxValue : Time.time + (clip == null ? 0 : clip.length);
		}

		public void Stop()
		{
			m_End = -1;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			// The volume scale is ignored here.
			m_End = Math.Max(m_End, Time.time + clip.length);
		}

		internal override void OnAwake()
		{
			if (playOnAwake && clip != null)
			{
				Play();
			}
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Time
	{
		/// <summary>
		/// A fixed step here; Unity measures each frame's real time.
		/// </summary>
		public static float deltaTime = 1f / 60;
		public static float time;
	}

	public static class Screen
	{
		public static int width = 960;
		public static int sleepTimeout = SleepTimeout.SystemSetting;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			// Only the width is kept; height and fullscreen are ignored.
			Screen.width = width;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum RuntimePlatform
	{
		OSXPlayer,
		WindowsPlayer,
		LinuxPlayer,
		Android,
	}

	public enum SystemLanguage
	{
		English,
		Japanese,
		Unknown,
	}

	public static class Application
	{
		public static RuntimePlatform platform
		{
			get
			{
				// Never reports Android, only the desktop it runs on.
				if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return RuntimePlatform.WindowsPlayer;
				if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX)) return RuntimePlatform.OSXPlayer;
				return RuntimePlatform.LinuxPlayer;
			}
		}

		public static SystemLanguage systemLanguage
		{
			get
			{
				switch (CultureInfo.CurrentCulture.TwoLetterISOLanguageName)
				{
					case "ja": return SystemLanguage.Japanese;
					case "en": return SystemLanguage.English;
					default: return SystemLanguage.Unknown;
				}
			}
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> s_Ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return s_Ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			s_Ints[key] = value;
		}

		public static void DeleteAll()
		{
			s_Ints.Clear();
		}
	}

	public static class Random
	{
		private static readonly System.Random s_Random = new System.Random();

		public static float Range(float min, float max)
		{
			// The maximum is never returned here, while Unity's float Range includes it.
			return min + (float)s_Random.NextDouble() * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum KeyCode
	{
		Escape,
	}

	// The buttons and keys that the host says are down hold for one frame.
	public static class Input
	{
		internal static readonly HashSet<string> s_Down = new HashSet<string>();

		public static bool GetButtonDown(string buttonName)
		{
			return s_Down.Contains(buttonName);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return s_Down.Contains(key.ToString());
		}
	}

	// There is no Java here: a call is only written to the log.
	public class AndroidJavaClass
	{
		private string m_ClassName;

		public AndroidJavaClass(string className)
		{
			m_ClassName = className;
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaClass " + m_ClassName + "." + methodName);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			CallStatic(methodName, args);
			// Every call gives the default value, 0 for an int, where Unity returns the Java
			// method's result.
			return default(T);
		}
	}
}
