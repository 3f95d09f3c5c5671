// Stand-in for Unity's Application, Screen, Debug, PlayerPrefs and WWW. Paths: the game's Assets
// folder is src/ (Resources and StreamingAssets under it); persistentDataPath is $GAME_DATA, else a
// data folder in the current directory. What needs a device (OpenURL) is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		static string assets;

		/// The folder that holds src/Game.csproj, found upward from the program and the current directory.
		public static string dataPath
		{
			get
			{
				if (assets != null) return assets;
				foreach (var start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
					for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
						if (File.Exists(Path.Combine(dir.FullName, "src", "Game.csproj")))
							return assets = Path.Combine(dir.FullName, "src");
				throw new DirectoryNotFoundException("src/Game.csproj not found above " + AppContext.BaseDirectory);
			}
		}

		public static string streamingAssetsPath => dataPath + "/StreamingAssets";

		public static string persistentDataPath
		{
			get
			{
				var path = Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_DATA") is string s && s != "" ? s : "data");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static SystemLanguage systemLanguage => SystemLanguage.English;

		public static void LoadLevel(string name) => Engine.pendingScene = name;

		public static AsyncOperation LoadLevelAsync(string name)
		{
			var op = new AsyncOperation { scene = name };
			Engine.loads.Add(op);
			return op;
		}

		public static void OpenURL(string url) => Engine.Print("url " + url);
	}

	public enum SystemLanguage { English, Korean }

	public static class Screen
	{
		public static int width => 1000;
		public static int height => 600;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("log " + message);
	}

	/// Saved preferences, one "key<TAB>value" line each, in a file in persistentDataPath.
	public static class PlayerPrefs
	{
		static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.txt");

		static Dictionary<string, string> Read() =>
			File.Exists(FilePath)
				? File.ReadAllLines(FilePath).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
				: new Dictionary<string, string>();

		static void Write(string key, string value)
		{
			var all = Read();
			all[key] = value;
			File.WriteAllLines(FilePath, all.Select(p => p.Key + "\t" + p.Value));
		}

		public static string GetString(string key, string defaultValue = "") => Read().TryGetValue(key, out var v) ? v : defaultValue;
		public static int GetInt(string key, int defaultValue = 0) => Read().TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
		public static void SetString(string key, string value) => Write(key, value);
		public static void SetInt(string key, int value) => Write(key, value.ToString());
		public static void Save() { }
	}

	/// Reads plain paths and file:// URIs at once.
	public class WWW : YieldInstruction
	{
		public readonly string url;
		public byte[] bytes { get; }
		public string error { get; }
		public bool isDone => true;

		public WWW(string url)
		{
			this.url = url;
			var path = url.StartsWith("file://") ? url.Substring("file://".Length) : url;
			try { bytes = File.ReadAllBytes(path); }
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { error = e.Message; bytes = new byte[0]; }
		}

		public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);
	}
}
