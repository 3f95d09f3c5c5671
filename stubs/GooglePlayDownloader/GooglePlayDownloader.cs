// Stand-in for the store's expansion-file plug-in (GooglePlayDownloader). There is no phone or store
// here: GAME_ANDROID=0 makes RunningOnAndroid() false; GetExpansionFilePath() is $GAME_OBB (default
// $GAME_DATA/obb; "none": external storage unavailable); FetchOBB() delivers main.*.obb from the
// folder $GAME_STORE, if set, into that folder.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class GooglePlayDownloader
{
	static string Setting(string name) => Environment.GetEnvironmentVariable(name) is string s && s != "" ? s : null;

	public static bool RunningOnAndroid() => Setting("GAME_ANDROID") != "0";

	public static string GetExpansionFilePath()
	{
		var path = Setting("GAME_OBB") ?? Path.Combine(Application.persistentDataPath, "obb");
		if (path == "none") return null;
		path = Path.GetFullPath(path);
		Directory.CreateDirectory(path);
		return path;
	}

	public static string GetMainOBBPath(string expansionFilePath) =>
		Directory.Exists(expansionFilePath) ? Directory.GetFiles(expansionFilePath, "main.*.obb").OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault() : null;

	public static void FetchOBB()
	{
		Engine.Print("android FetchOBB");
		var store = Setting("GAME_STORE");
		var target = GetExpansionFilePath();
		if (store == null || target == null || !Directory.Exists(store)) return;
		foreach (var file in Directory.GetFiles(store, "main.*.obb"))
			File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
	}
}
