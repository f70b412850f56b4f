using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Builds the example's scene with a clean best score, runs its first frame and reads what the player reads:
/// the screen, and the [ad], [share] and [open] lines.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected const string ThrowRed = "swipe 580 300 580 400";
	protected const string ThrowYellow = "swipe 340 300 340 400";
	readonly TextWriter console = Console.Out;
	readonly StringWriter printed = new StringWriter ();
	readonly GameObject[] buckets;
	protected readonly GUIManager gui;

	protected GameTest ()
	{
		File.Delete ("playerprefs.txt");
		Console.SetOut (printed);
		gui = Example.BuildScene ();
		buckets = gui.objregeratBukect.prefab;
		Engine.Frame ();
	}

	public void Dispose ()
	{
		Console.SetOut (console);
	}

	protected static void Do (params string[] commands)
	{
		foreach (var command in commands)
			Example.Command (command);
	}

	protected static string Screen {
		get { return Example.ScreenText (); }
	}

	/// <summary>What the game printed, behind a line feed so that each of its lines stands between two.</summary>
	protected string Output {
		get { return "\n" + printed; }
	}

	protected int Printed (string line)
	{
		return Array.FindAll (printed.ToString ().Split ('\n'), l => l == line).Length;
	}

	protected static List<GameObject> Tagged (params string[] tags)
	{
		var found = new List<GameObject> ();
		foreach (var tag in tags)
			found.AddRange (GameObject.FindGameObjectsWithTag (tag));
		return found;
	}

	/// <summary>
	/// Buckets of this tag only, from the next one on. A red ball thrown 0.3 s after a bucket spawns lands in it
	/// about 4 s later, a yellow one thrown 0.8 s after.
	/// </summary>
	protected void NextBuckets (string tag)
	{
		gui.objregeratBukect.prefab = Array.FindAll (buckets, b => b.tag == tag);
	}
}
