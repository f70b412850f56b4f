using System;
using UnityEngine;
using Xunit;

/// <summary>The menus, pause, the quit dialog, music, share and rate, the back key.</summary>
public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuOpensItsScreensAndGoesBack ()
	{
		Assert.StartsWith ("screen: MainScreen\n", Screen);
		Do ("click OnSettingsClicked");
		Assert.StartsWith ("screen: SettingsScreen\n", Screen);
		Do ("click OnBackCliked", "click OnHelpClicked");
		Assert.StartsWith ("screen: HelpScreen\n", Screen);
		Do ("key Escape", "click OnHighScoreCliked");
		Assert.StartsWith ("screen: HighScoresScreen | best 0\n", Screen);
		Do ("key Escape");
		Assert.StartsWith ("screen: MainScreen\n", Screen);
	}

	[Fact]
	public void PauseStopsTimeUntilResumeAndLeadsToQuit ()
	{
		Do ("click OnPlayClicked", "wait 1.5", "click OnPauseClicked", "wait 3");
		Assert.StartsWith ("screen: PauseScreen\n", Screen);
		Assert.Equal (1, Printed ("[ad] Heyzap ad"));
		Do ("click OnResumeClicked");
		Assert.StartsWith ("screen: GamePlay | time 59 |", Screen);
		Do ("wait 1", "key Escape");
		Assert.StartsWith ("screen: PauseScreen\n", Screen);
		Do ("click OnResumeClicked");
		Assert.StartsWith ("screen: GamePlay | time 58 |", Screen);
		Do ("click OnPauseClicked", "click OnPausedQuitClicked");
		Assert.StartsWith ("screen: QuitScreen\n", Screen);
	}

	[Fact]
	public void BackKeyOnMainScreenAsksToQuit ()
	{
		bool quit = false;
		Action quitting = () => quit = true;
		Application.quitting += quitting;
		Do ("key Escape");
		Assert.StartsWith ("screen: QuitScreen\n", Screen);
		Assert.Equal (1, Printed ("[ad] StartApp ad"));
		Do ("click OnQuitNoCliked");
		Assert.StartsWith ("screen: MainScreen\n", Screen);
		Do ("key Escape", "key Escape");
		Assert.StartsWith ("screen: MainScreen\n", Screen);
		Assert.False (quit);
		Do ("key Escape", "click OnQuitYesCliked");
		Application.quitting -= quitting;
		Assert.True (quit);
	}

	[Fact]
	public void MusicChoiceHoldsThroughPlayAndResume ()
	{
		Do ("click OnBackMusicOnClicked", "click OnPlayClicked");
		Assert.Contains ("\nmusic off", Screen);
		Do ("click OnPauseClicked", "click OnResumeClicked");
		Assert.Contains ("\nmusic off", Screen);
		Do ("click OnBackMusicOffClicked", "click OnPauseClicked");
		Assert.Contains ("\nmusic off", Screen);
		Do ("click OnResumeClicked");
		Assert.Contains ("\nmusic on", Screen);
	}

	[Fact]
	public void ShareAndRateOpenTheirAddresses ()
	{
		Do ("click OnSharedClicked", "click OnStoreClicked");
		Assert.Matches ("\n\\[share\\] I made 0 score in .+ https://example\\.com/share\n", Output);
		Assert.Equal (1, Printed ("[open] https://example.com/store"));
	}

	[Fact]
	public void BackKeyPluginShowsItsAdAndTheGameGoesOn ()
	{
		bool quit = false;
		Action quitting = () => quit = true;
		Application.quitting += quitting;
		Do ("click OnPlayClicked", "key Escape");
		Application.quitting -= quitting;
		Assert.Equal (1, Printed ("[ad] StartApp ad on the back key (Back key)"));
		Assert.False (quit);
	}
}
