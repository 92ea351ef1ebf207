using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes with its commands from a clean start: the engine stand-in is static, so the
/// tests run one at a time.
/// </summary>
public abstract class Play
{
	protected StringWriter log = new StringWriter();

	protected Play()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		LevelSelection.adsCounter = 0;
		Advertisement.ready = false;
		Scenes.Register();
		Console.SetOut(log);
	}

	protected void Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			Program.Run(line);
		}
		Assert.DoesNotContain("Cannot do", log.ToString());
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	protected static int Scene
	{
		get { return SceneManager.GetActiveScene().buildIndex; }
	}

	/// <summary>Opens the level with the first car and presses OK on its objective.</summary>
	protected void StartLevel(int buildIndex)
	{
		Run("load " + buildIndex, "wait 0.02", "click UICanvas BtnOk");
	}

	protected void Ram(string enemy, int hits)
	{
		for (int i = 0; i < hits; i++)
		{
			Run("hit Cruiser " + enemy, "wait 1.1");
		}
	}
}
