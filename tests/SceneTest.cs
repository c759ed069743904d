using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in holds one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and empty PlayerPrefs, with a fixed random seed.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		Engine.NewScene();
		Random.InitState(1);
	}

	protected static GameObject Get(string name) { return Engine.Named(name); }

	protected static T Get<T>(string name) { return Engine.Named(name).GetComponent<T>(); }

	/// <summary>Clicks a scene button and runs the frame, as the example's click does.</summary>
	protected static bool Click(string button)
	{
		bool ran = Get<Button>(button).Click();
		Engine.Step();
		return ran;
	}

	protected static bool Logged(string text) { return Engine.Log.Any(line => line.Contains(text)); }
}
