// A plain stand-in for the phone's share sheet, not a share plug-in's code: sharing prints a [share] line on
// standard output.
using System;

public static class SocialNetworks
{
	public static void ShareURL (string text, string url)
	{
		Console.WriteLine ("[share] " + text + " " + url);
	}
}
