using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[CollectionDefinition("Game", DisableParallelization = true)]
public class GameCollection { }

/// <summary>Drives the host as a player would. The game's statics outlive a scene, so each start clears them.</summary>
public static class Play
{
	public static void New()
	{
		Menupage.Islevelcomplete = false;
		Ingamesoundmanger._Trackclipnumber = 0;
		Host.Start();
	}

	/// <summary>Runs the commands and gives what they printed.</summary>
	public static string Do(params string[] commands)
	{
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			foreach (string command in commands)
				Host.Run(command);
		}
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	public static void Menu()
	{
		New();
		Do("wait 5");
	}

	/// <summary>Level n from the suit page, with that many levels unlocked.</summary>
	public static void Level(int n)
	{
		New();
		PlayerPrefs.SetInt(Menupage.Totallevelsunlocked, n);
		Do("wait 5", "click Play", "wait 0.6", "click Level" + n, "wait 0.6", "click Playlevel", "wait 0.1");
	}

	/// <summary>Level 3, past the intro, with the controls on.</summary>
	public static void Flying()
	{
		Level(3);
		Do("wait 4");
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static T Get<T>(string name) { return Engine.Objects.Last(o => o && o.name == name).GetComponent<T>(); }
	public static string Text(string name) { return Get<UnityEngine.UI.Text>(name).text; }
	public static bool Active(string name) { return Find(name); }
	public static void Near(Vector3 expected, Vector3 actual) { Assert.InRange(Vector3.Distance(expected, actual), 0, 0.01f); }
}
