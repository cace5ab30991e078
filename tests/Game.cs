using System;
using System.IO;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// The game's state is static, as in the game: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	// A new scene in MainMenuNew, signed out, with a new data folder holding save.dat when given.
	public static string NewScene(string save = null)
	{
		EngineLoop.Reset();
		PlayGamesPlatform.Instance.AnswerSignIn(false);
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Application.persistentDataPath);
		if (save != null) File.WriteAllText(Path.Combine(Application.persistentDataPath, "save.dat"), save);
		Application.systemLanguage = SystemLanguage.English;
		Application.LoadLevel("MainMenuNew");
		return Application.persistentDataPath;
	}

	// The main menu's start, with the cloud save check not yet run.
	public static void StartMenu()
	{
		AchievementAgent.declinedSocialGameLogin = false;
		SetStatic(typeof(CheckCloudSave), "loaded", false);
		SetStatic(typeof(CheckCloudSave), "instance", new CheckCloudSave());
		CheckCloudSave.done = false;
		new GameObject("MainMenu").AddComponent<MainMenuInit>();
		Frames(1);
	}

	public static void Frames(int count)
	{
		for (; count > 0; count--) EngineLoop.Step(1f / 60);
	}

	public static PopupController Popup()
	{
		GameObject popup = GameObject.Find("Popup");
		return popup == null ? null : popup.GetComponent<PopupController>();
	}

	public static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { action(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}

	public static void SetStatic(Type type, string field, object value)
	{
		type.GetField(field, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, value);
	}
}
