// A plain stand-in for the game's ad calls, not the ad networks' code: each ad is "shown" as an [ad] line on
// standard output.
using System;

public static class ShowAds
{
	public static void ShowHeyzapp ()
	{
		Console.WriteLine ("[ad] Heyzap ad");
	}

	public static void ShowStartApp ()
	{
		Console.WriteLine ("[ad] StartApp ad");
	}

	public static void ShowUnityadd ()
	{
		Console.WriteLine ("[ad] Unity ad");
	}
}
