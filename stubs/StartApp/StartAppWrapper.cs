// A plain stand-in for the StartApp ad network's wrapper, not its code: an ad is "shown" as an [ad] line on
// standard output.
using System;

namespace StartApp
{
	public static class StartAppWrapper
	{
		static bool loaded;

		public static void loadAd ()
		{
			loaded = true;
		}

		/// <summary>Shows the loaded ad and answers true; answers false when none was loaded.</summary>
		public static bool onBackPressed (string gameObjectName)
		{
			if (loaded)
				Console.WriteLine ("[ad] StartApp ad on the back key (" + gameObjectName + ")");
			return loaded;
		}
	}
}
