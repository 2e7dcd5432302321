// Test helper: each test plays on a cleared stand-in scene, with its own persistent data folder,
// and sees the game's log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Parse;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
	readonly List<string> m_Logs = new List<string>();
	protected readonly string DataPath = Directory.CreateTempSubdirectory("scene-test").FullName;

	protected SceneTest()
	{
		Engine.Reset();
		ClearStatics();
		Application.persistentDataPath = DataPath;
		Application.logMessageReceived += OnLog;
	}

	// Engine.Reset clears the engine's state alone: the SDK stand-ins and RealPurchaseManager keep their own.
	static void ClearStatics()
	{
		const BindingFlags Static = BindingFlags.Static | BindingFlags.NonPublic;
		typeof(Adjust).GetProperty("AppToken").SetValue(null, null);
		typeof(Adjust).GetProperty("Environment").SetValue(null, default(com.adjust.sdk.AdjustUtil.AdjustEnvironment));
		((IList)typeof(ParseObject).GetField("s_Table", Static).GetValue(null)).Clear();
		typeof(RealPurchaseManager).GetField("m_OgProductUrl", Static).SetValue(null, null);
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		Engine.Reset();
		Directory.Delete(DataPath, true);
	}

	void OnLog(string message, string stackTrace, LogType type) { lock (m_Logs) m_Logs.Add(type + ": " + message); }

	/// <summary>Whether a log line of that type holds the text.</summary>
	protected bool Logged(LogType type, string text)
	{
		lock (m_Logs) return m_Logs.Any(l => l.StartsWith(type + ": ") && l.Contains(text));
	}

	protected static T Make<T>(string name = null, GameObject parent = null) where T : Component
	{
		GameObject go = new GameObject(name ?? typeof(T).Name);
		if (parent != null) go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	protected static void Frames(int count, float deltaTime = 0.1f)
	{
		for (int i = 0; i < count; i++) Engine.Frame(deltaTime);
	}

	/// <summary>Plays frames until the condition holds, for at most five seconds of wall time.</summary>
	protected static bool FramesUntil(Func<bool> condition)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(5);
		while (!condition() && DateTime.UtcNow < end) { Engine.Frame(0.02f); Thread.Sleep(5); }
		return condition();
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 1e-3f, "expected " + expected + ", got " + actual);
	}
}
