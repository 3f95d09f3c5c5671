using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Runs the player's commands in this process, with its settings in a fresh data folder, and keeps
/// what it printed.
public sealed class TestPlayer : IDisposable
{
	public readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter output = new StringWriter();
	static readonly string[] Settings = { "GAME_DATA", "GAME_OBB", "GAME_STORE", "GAME_ANDROID" };

	public TestPlayer(Dictionary<string, string> settings = null)
	{
		Directory.CreateDirectory(Data);
		foreach (var name in Settings) Environment.SetEnvironmentVariable(name, null);
		Environment.SetEnvironmentVariable("GAME_DATA", Data);
		foreach (var s in settings ?? new Dictionary<string, string>()) Environment.SetEnvironmentVariable(s.Key, s.Value);
		Engine.Out = output;
	}

	/// Starts the program (scene Intro) as the player does.
	public TestPlayer Start()
	{
		Commands.Start();
		return this;
	}

	/// Runs commands and gives what they printed.
	public string Run(params string[] commands)
	{
		var from = output.GetStringBuilder().Length;
		foreach (var c in commands) Commands.Execute(c);
		return output.ToString().Substring(from);
	}

	public string Output => output.ToString();

	public void Dispose()
	{
		Engine.Out = Console.Out;
		foreach (var name in Settings) Environment.SetEnvironmentVariable(name, null);
		try { Directory.Delete(Data, true); } catch (IOException) { }
	}
}
