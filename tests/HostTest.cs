/*
 * Supplies the base for every test class. xUnit builds a new instance for each test, so the
 * constructor's reset and log hook run before every test. Parallel runs are disabled because
 * EngineHost, PlayerPrefs and Application are process-wide.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared engine stand-in and sees the log.
/// </summary>
public abstract class HostTest
{
	protected readonly List<string> Log = new List<string>();

	protected HostTest()
	{
		EngineHost.Reset();
		// Collects each logged message so tests can search it with Logged or Log.
		Application.logMessageReceived += (message, stack, type) => Log.Add(message);
	}

	protected static GameObject Obj(string name, Transform parent = null, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		// SetParent with false keeps the local transform, so children start at their parent's
		// origin.
		if (parent != null)
			go.transform.SetParent(parent, false);
		return go;
	}

	protected static T Comp<T>(string name, Transform parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Matches any logged message containing the text, not only whole messages.
	/// </summary>
	protected bool Logged(string text)
	{
		return Log.Exists(m => m.Contains(text));
	}
}
