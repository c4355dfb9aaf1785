// Stand-in for the Unity engine: only the members the game's scripts call, plus Engine, with
// which a host loads a scene and runs a frame. There is no renderer and no sound device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>The player loop: Load activates a scene's root objects, built with their public
	/// fields set (Awake, then OnEnable); Frame calls Start once on each component not yet
	/// started. Loading a scene deactivates the one before it.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();

		public static void Load(params GameObject[] scene)
		{
			foreach (GameObject root in roots.ToArray()) root.SetActive(false);
			roots.Clear();
			roots.AddRange(scene);
			foreach (GameObject root in scene) if (root.activeSelf) root.Activate(true);
		}

		public static void Frame()
		{
			foreach (MonoBehaviour c in roots.SelectMany(r => r.All()).Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components).Where(c => c.enabled && !c.started).ToList())
			{
				c.started = true;
				c.Send("Start");
			}
		}
	}

	public class GameObject
	{
		public string name;
		private readonly GameObject parent;
		private readonly List<GameObject> children = new List<GameObject>();
		internal readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

		public GameObject(string name, GameObject parent = null)
		{
			this.name = name;
			this.parent = parent;
			parent?.children.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (parent?.activeInHierarchy ?? Engine.roots.Contains(this));

		internal IEnumerable<GameObject> All() => children.SelectMany(c => c.All()).Prepend(this);

		public static GameObject Find(string name) =>
			Engine.roots.SelectMany(r => r.All()).FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Activate(value);
		}

		internal void Activate(bool on)
		{
			foreach (MonoBehaviour c in components.ToList()) c.Activate(on);
			foreach (GameObject child in children.Where(c => c.activeSelf)) child.Activate(on);
		}

		public T AddComponent<T>() where T : MonoBehaviour => (T)AddComponent(typeof(T));

		private MonoBehaviour AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
				if (!components.Any(r.m_Type0.IsInstanceOfType)) AddComponent(r.m_Type0);
			var c = (MonoBehaviour)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) c.Activate(true);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() =>
			All().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
	}

	public class MonoBehaviour
	{
		public GameObject gameObject { get; internal set; }
		internal bool awake, started;

		private bool _enabled = true;
		public bool enabled
		{
			get => _enabled;
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (awake && gameObject.activeInHierarchy) Send(value ? "OnEnable" : "OnDisable");
			}
		}

		internal void Send(string message) =>
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

		internal void Activate(bool on)
		{
			if (on && !awake)
			{
				awake = true;
				Send("Awake");
			}
			if (awake && _enabled) Send(on ? "OnEnable" : "OnDisable");
		}

		/// <summary>Runs the coroutine through to its end, waiting on each WWW it yields.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext()) (routine.Current as WWW)?.load.Wait();
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public enum SystemLanguage { English, French, German, Korean, Spanish, Unknown }

	public static class Application
	{
		/// <summary>The PERSISTENT_DATA_PATH setting, by default ~/.persistentDataPath.</summary>
		public static string persistentDataPath => Directory.CreateDirectory(
			Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".persistentDataPath")).FullName;

		public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

		/// <summary>This machine's language (LANG), as the current UI culture names it.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string name = new CultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName;
				return Enum.TryParse(name, out SystemLanguage language) ? language : SystemLanguage.Unknown;
			}
		}
	}

	public static class Time
	{
		public static float realtimeSinceStartup =>
			(float)(DateTime.Now - Process.GetCurrentProcess().StartTime).TotalSeconds;
	}

	/// <summary>Reads a local path or file:// URL from disk, or fetches an http URL over HTTP,
	/// through the machine's http_proxy setting.</summary>
	public class WWW
	{
		private static readonly HttpClient http = new HttpClient();
		internal readonly Task<byte[]> load;

		public WWW(string url)
		{
			load = url.StartsWith("http") ? http.GetByteArrayAsync(url)
				: Task.Run(() => File.ReadAllBytes(url.StartsWith("file://") ? new Uri(url).LocalPath : url));
		}

		public bool isDone => load.IsCompleted;
		public byte[] bytes => load.IsCompletedSuccessfully ? load.Result : new byte[0];
		public string error => load.Exception?.InnerException.Message;
		public Texture2D texture => new Texture2D(bytes);
	}

	public class Texture { }

	/// <summary>Keeps the bytes it was made from.</summary>
	public class Texture2D : Texture
	{
		public readonly byte[] bytes;
		public Texture2D(byte[] bytes) { this.bytes = bytes; }
	}

	/// <summary>Kept in the file PlayerPrefs.txt in persistentDataPath, one key and value a line.</summary>
	public static class PlayerPrefs
	{
		private static string file;
		private static Dictionary<string, string> values;

		private static Dictionary<string, string> Values
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (path != file)
				{
					file = path;
					values = File.Exists(path)
						? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static string GetString(string key, string defaultValue = "") =>
			Values.TryGetValue(key, out string value) ? value : defaultValue;
		public static int GetInt(string key, int defaultValue = 0) =>
			Values.TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
		public static void SetString(string key, string value) => Values[key] = value;
		public static void SetInt(string key, int value) => Values[key] = value.ToString();
		public static void Save()
		{
			Dictionary<string, string> saved = Values;
			File.WriteAllLines(file, saved.Select(p => p.Key + "\t" + p.Value));
		}
	}

	/// <summary>There is no sound device: Play logs that it played.</summary>
	public class AudioSource : MonoBehaviour
	{
		public void Play() => Debug.Log("AudioSource played: " + gameObject.name);
	}
}
