using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and empty prefs; what the stand-ins log is kept in log.
public abstract class SceneTest
{
	protected readonly StringWriter log = new StringWriter();

	protected SceneTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "pickup-tests-prefs.txt"));
		Engine.Reset();
		Console.SetOut(log);
	}

	protected static void Tap(Action handler)
	{
		handler();
		Engine.Frame();
	}
}
