// Stand-in for the Unity engine's player loop and asset loading, not the real ones: a host calls
// Engine.Frame once a frame, and Resources reads the plain files of the Resources folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		private static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> s_Methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();

		// The objects of the scene, children too, in the order they were made.
		public static GameObject[] Objects { get { return GameObject.s_Scene.ToArray(); } }

		// Runs one frame: Start once before a behaviour's first Update, then Update on every enabled
		// behaviour of an active object, then the tweens. The buttons and keys given are down for it.
		public static void Frame(params string[] down)
		{
			Input.s_Down.UnionWith(down);
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject obj in GameObject.s_Scene.ToArray())
			{
				if (obj.activeInHierarchy)
				{
					foreach (Component component in obj.m_Components)
					{
						if (component is MonoBehaviour && ((MonoBehaviour)component).enabled)
						{
							live.Add((MonoBehaviour)component);
						}
					}
				}
			}
			foreach (MonoBehaviour behaviour in live)
			{
				if (!behaviour.m_Started && behaviour)
				{
					behaviour.m_Started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in live)
			{
				if (behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					Call(behaviour, "Update");
				}
			}
			iTween.Step();
			Input.s_Down.Clear();
		}

		// Empties the scene, the saved settings, the clock and the tweens.
		public static void Reset()
		{
			foreach (GameObject obj in Objects)
			{
				Object.Destroy(obj);
			}
			PlayerPrefs.DeleteAll();
			Time.time = 0;
			iTween.s_Running.Clear();
		}

		// Calls a method found by name on the most derived type first, private ones too.
		internal static bool Call(object target, string name, params object[] args)
		{
			Tuple<Type, string, int> key = Tuple.Create(target.GetType(), name, args.Length);
			MethodInfo method;
			if (!s_Methods.TryGetValue(key, out method))
			{
				for (Type type = key.Item1; type != null && method == null; type = type.BaseType)
				{
					foreach (MethodInfo candidate in type.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					{
						if (candidate.Name == name && candidate.GetParameters().Length == args.Length)
						{
							method = candidate;
							break;
						}
					}
				}
				s_Methods[key] = method;
			}
			if (method == null)
			{
				return false;
			}
			try
			{
				method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}
	}

	// Loads from the Resources folder beside the running program: a .prefab is a plain text layout,
	// a .wav an AudioClip, a .png a Texture2D. A path with no file gives null.
	public static class Resources
	{
		private static readonly string[] s_Endings = { ".prefab", ".wav", ".png" };
		private static readonly Type[] s_Types = { typeof(GameObject), typeof(AudioClip), typeof(Texture2D) };

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			for (int i = 0; i < s_Endings.Length; i++)
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + s_Endings[i]);
				if (!systemTypeInstance.IsAssignableFrom(s_Types[i]) || !File.Exists(file))
				{
					continue;
				}
				Object asset = i == 0 ? LoadPrefab(file) : i == 1 ? LoadClip(file) : new Texture2D();
				asset.name = Path.GetFileName(path);
				return asset;
			}
			return null;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			assetToUnload.m_Destroyed = true;
		}

		// The length is the data chunk's size over the bytes a second, both from the header.
		private static AudioClip LoadClip(string file)
		{
			byte[] data = File.ReadAllBytes(file);
			AudioClip clip = new AudioClip();
			clip.length = BitConverter.ToInt32(data, 40) / (float)BitConverter.ToInt32(data, 28);
			return clip;
		}

		// One line an object: its path under the root ("." for the root), the components to add,
		// and field=value pairs; an Object-typed field is loaded from Resources by its path.
		private static GameObject LoadPrefab(string file)
		{
			bool loading = GameObject.s_Loading;
			GameObject.s_Loading = true;
			try
			{
				GameObject root = new GameObject();
				foreach (string line in File.ReadAllLines(file))
				{
					string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					if (words.Length == 0)
					{
						continue;
					}
					Transform node = root.transform;
					foreach (string part in words[0] == "." ? new string[0] : words[0].Split('/'))
					{
						Transform child = node.FindChild(part);
						if (child == null)
						{
							child = new GameObject(part).transform;
							child.parent = node;
						}
						node = child;
					}
					for (int i = 1; i < words.Length; i++)
					{
						string[] pair = words[i].Split('=');
						if (pair.Length == 1)
						{
							node.gameObject.AddComponent(FindType(pair[0]));
						}
						else
						{
							SetField(node.gameObject, pair[0], pair[1]);
						}
					}
				}
				return root;
			}
			finally
			{
				GameObject.s_Loading = loading;
			}
		}

		private static Type FindType(string name)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				foreach (Type type in assembly.GetTypes())
				{
					if (type.Name == name && typeof(Component).IsAssignableFrom(type))
					{
						return type;
					}
				}
			}
			throw new TypeLoadException("No component " + name);
		}

		private static void SetField(GameObject obj, string name, string value)
		{
			foreach (Component component in obj.m_Components)
			{
				FieldInfo field = component.GetType().GetField(name);
				if (field != null)
				{
					field.SetValue(component, typeof(Object).IsAssignableFrom(field.FieldType)
						? Load(value, field.FieldType)
						: Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
				}
			}
		}
	}
}
