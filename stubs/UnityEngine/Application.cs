// Stand-in for the Unity engine's Application, PlayerPrefs and Debug. There are no scene files: LoadLevel
// records the scene asked for; OpenURL records and logs the address.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public enum LogType
	{
		Error = 0,
		Log = 3,
		Exception = 4
	}

	public static class Application
	{
		/// <summary>
		/// The build's scene list, in the order LoadLevel(int) counts.
		/// </summary>
		internal static readonly string[] scenes = { "MainMenu", "LevelSelection_New", "GunSelection", "BeachScene", "BoatScene", "GameOver" };
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;
		public static string loadedLevelName { get; internal set; } = string.Empty;
		public static int loadedLevel { get; internal set; }
		public static string dataPath { get; set; } = Path.Combine(Path.GetTempPath(), "game-data");
		public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "game-persistent");

		/// <summary>
		/// Nothing is loaded or destroyed here, unlike Unity, which replaces the scene's objects;
		/// the name is only recorded. An unknown name still becomes loadedLevelName with
		/// loadedLevel -1, whereas Unity logs an error and loads nothing.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Debug.Log("Application.LoadLevel " + name);
			loadedLevelName = name;
			loadedLevel = Array.IndexOf(scenes, name);
			Time.timeSinceLevelLoad = 0f;
			EngineHost.loadedScenes.Add(name);
		}

		public static void LoadLevel(int index)
		{
			LoadLevel(index >= 0 && index < scenes.Length ? scenes[index] : index.ToString());
			loadedLevel = index;
		}

		/// <summary>
		/// Only sets EngineHost.quit and the process goes on, unlike a built Unity player, which
		/// closes.
		/// </summary>
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			EngineHost.quit = true;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL " + url);
			EngineHost.openedUrls.Add(url);
		}

		/// <summary>
		/// There is no renderer: the screenshot is a blank placeholder PNG at the path.
		/// </summary>
		public static void CaptureScreenshot(string filename, int superSize)
		{
			Texture2D.WriteBlankPng(filename, Screen.width * Math.Max(1, superSize), Screen.height * Math.Max(1, superSize));
		}

		internal static void Log(string condition, string stackTrace, LogType type)
		{
			if (logMessageReceived != null)
				logMessageReceived(condition, stackTrace, type);
		}

		internal static void ClearLogListeners()
		{
			logMessageReceived = null;
		}
	}

	/// <summary>
	/// Values live in memory; Save writes them to a file under persistentDataPath that a later run reads.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); }
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath))
						{
							string[] p = line.Split('\t');
							string key = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
							values[key] = p[0] == "i" ? (object)int.Parse(v, CultureInfo.InvariantCulture) : v;
						}
					}
				}
				return values;
			}
		}

		internal static void Unload()
		{
			values = null;
		}

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Get(key, defaultValue);
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Get(key, defaultValue);
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(kv => (kv.Value is int ? "i" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Application.Log(Convert.ToString(message, CultureInfo.InvariantCulture), string.Empty, LogType.Log);
		}

		public static void LogError(object message)
		{
			Application.Log(Convert.ToString(message, CultureInfo.InvariantCulture), string.Empty, LogType.Error);
		}

		public static void LogException(Exception exception)
		{
			Application.Log(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception);
		}

		/// <summary>
		/// Empty, so nothing is drawn, unlike Unity, which shows the ray or line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color = default(Color), float duration = 0f)
		{
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f)
		{
		}
	}
}
