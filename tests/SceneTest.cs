/*
 * Gives each test a fresh scene with reset SDK stub settings and captured console output, so
 * Logged searches everything logged since the test began. Tests run one at a time because scene,
 * time and SDK state are static.
 */
using System;
using System.IO;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	private readonly StringWriter _log = new StringWriter();
	protected readonly QuestBase Quest;

	protected SceneTest()
	{
		Engine.NewScene();
		Advertisement.isSupported = true;
		Appodeal.Showing = 0;
		// Output is redirected before BuildScene, so logs from building the scene are also
		// captured.
		Console.SetOut(this._log);
		this.Quest = Program.BuildScene();
	}

	protected bool Logged(string text) => this._log.ToString().Contains(text);
}
