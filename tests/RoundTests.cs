/*
 * Plays whole rounds through text commands (click, wait, swipe, key) and checks the game by its
 * screen text, its tagged objects, its printed ad lines and the saved prefs file. Tests that need
 * a catch set the coming bucket colours with NextBuckets before playing, and the wait before each
 * throw decides which bucket the ball meets. Each timing is checked on both sides of its moment,
 * such as balls between 0.9 and 1.1 seconds after play.
 */
using UnityEngine;
using Xunit;

/// <summary>A round, throwing, catching, the clock, the best score and what follows.</summary>
public class RoundTests : GameTest
{
	/// <summary>
	/// All four bucket tags, so a search counts buckets of any colour.
	/// </summary>
	static readonly string[] bucketTags = { "Bukect_red", "Bukect_yellow", "Bukect_blue", "Bukect_black" };

	[Fact]
	public void PlayBringsBallsThenMovingBucketsAndTurnsTheSpinner ()
	{
		var spinner = GameObject.Find ("Spinner").transform;
		Do ("wait 1");
		// Before play the spinner has not turned, so the later check that its angle is above zero
		// shows play starts it.
		Assert.Equal (0f, spinner.rotation.eulerAngles.y);
		Do ("click OnPlayClicked");
		Assert.StartsWith ("screen: GamePlay | time 60 | score 0 |", Screen);
		Do ("wait 0.9");
		Assert.Empty (Tagged ("Ball_black"));
		Do ("wait 0.2");
		// The four balls fill slots two units apart, from black at -3 to red at 3.
		Assert.Contains ("\nBall_black (-3.0, 0.0, 0.0)\nBall_yellow (-1.0, 0.0, 0.0)\nBall_blue (1.0, 0.0, 0.0)\nBall_red (3.0, 0.0, 0.0)", Screen);
		Do ("wait 2");
		var bucket = Assert.Single (Tagged (bucketTags)).transform;
		float x = bucket.position.x;
		Do ("wait 1");
		// Over one second the bucket moves 8.5 units to the left, checked to one decimal place.
		Assert.Equal (8.5f, x - bucket.position.x, 1);
		Do ("wait 1");
		Assert.Equal (2, Tagged (bucketTags).Count);
		Do ("wait 10");
		// Ten seconds later the first bucket is gone from the scene.
		Assert.DoesNotContain (bucket.gameObject, Tagged (bucketTags));
		Assert.True (spinner.rotation.eulerAngles.y > 0);
	}

	[Fact]
	public void SwipeThrowsTheBallAndItsSlotIsFilledAgain ()
	{
		Do ("click OnPlayClicked", "wait 1.1", ThrowRed, "wait 1.1");
		var balls = Tagged ("Ball_red");
		Assert.Equal (2, balls.Count);
		// The new red ball stands in the thrown ball's slot at (3, 0, 0).
		Assert.Equal (new Vector3 (3, 0, 0).ToString (), balls[1].transform.position.ToString ());
		Assert.True (balls[0].transform.position.y > 10 && balls[0].transform.position.z > 3);
		Do ("wait 4");
		// After four more seconds the thrown ball is gone and only its replacement is left.
		Assert.Equal (new[] { balls[1] }, Tagged ("Ball_red"));
		Do ("swipe 340 300 440 400");
		var sideways = Tagged ("Ball_yellow")[0].GetComponent<Rigidbody> ().velocity;
		// The swipe goes 100 right and 100 up, so the yellow ball gets sideways speed no greater
		// than its forward speed.
		Assert.True (sideways.x > 0 && sideways.x <= sideways.z);
	}

	[Fact]
	public void ReleaseWithNoBallPickedThrowsNothing ()
	{
		Do ("click OnPlayClicked", "wait 1.1", "swipe 400 300 400 400", "wait 1.1");
		// The added newline makes the red line match only when it ends there.
		Assert.Contains ("\nBall_black (-3.0, 0.0, 0.0)\nBall_yellow (-1.0, 0.0, 0.0)\nBall_blue (1.0, 0.0, 0.0)\nBall_red (3.0, 0.0, 0.0)\n", Screen + "\n");
	}

	[Fact]
	public void CatchInItsColourScoresWithATimeBonus ()
	{
		NextBuckets ("Bukect_red");
		Do ("click OnPlayClicked", "wait 3.3", ThrowRed, "wait 4.2");
		// The bonus is either 5 or 10 seconds, so the time shows 58 or 63.
		Assert.Matches ("^screen: GamePlay \\| time (58|63) \\| score 20 \\| bonus \\+(5|10)\n", Screen);
		Assert.Single (Tagged ("Ball_red"));
		Do ("wait 2");
		// Two seconds on, the clock has dropped by two and the bonus label is empty again.
		Assert.Matches ("^screen: GamePlay \\| time (56|61) \\| score 20 \\| bonus \n", Screen);
	}

	[Fact]
	public void WrongColourTakesTenOffAndTheLabelStopsAtZero ()
	{
		NextBuckets ("Bukect_yellow");
		Do ("click OnPlayClicked", "wait 3.3", ThrowRed);
		NextBuckets ("Bukect_red");
		Do ("wait 1.97", ThrowRed, "wait 2.2");
		// The wrong colour scores -10, which the label shows as 0.
		Assert.Contains ("| score 0 |", Screen);
		Do ("wait 2");
		// A red catch then adds 20 and the label shows 10, so the score kept below zero was -10.
		Assert.Contains ("| score 10 |", Screen);
	}

	[Fact]
	public void OneBonusEffectGivesFiveSecondsForRedAndNoneForYellow ()
	{
		// Gives every bucket's BallDestroyer one inactive effect, so a red catch gives +5 and
		// never +10.
		foreach (var bucket in gui.objregeratBukect.prefab)
			bucket.GetComponent<BallDestroyer> ().Prefab = new[] { new GameObject ("Bonus", false) };
		NextBuckets ("Bukect_red");
		Do ("click OnPlayClicked", "wait 3.3", ThrowRed);
		NextBuckets ("Bukect_yellow");
		Do ("wait 4.2");
		Assert.StartsWith ("screen: GamePlay | time 58 | score 20 | bonus +5\n", Screen);
		Do ("wait 0.27", ThrowYellow, "wait 4.2");
		// The clock falls from 58 to 53 over about 4.5 seconds with no bonus, while the yellow
		// catch still adds 20.
		Assert.StartsWith ("screen: GamePlay | time 53 | score 40 | bonus \n", Screen);
	}

	[Fact]
	public void ClockRunsDownAndTheRoundEndsOnThe62ndTick ()
	{
		Do ("click OnPlayClicked", "wait 1.5");
		Assert.StartsWith ("screen: GamePlay | time 59 |", Screen);
		Do ("wait 60");
		Assert.StartsWith ("screen: GamePlay | time 0 |", Screen);
		Do ("wait 1");
		// The clock reaches zero after 61.5 seconds, and the game ends one tick after that.
		Assert.StartsWith ("screen: GameOverScreen | score 0 | best 0\n", Screen);
		Do ("wait 1");
		Assert.Equal (1, Printed ("[ad] Unity ad"));
	}

	[Fact]
	public void GameOverAdShowsOncePerGame ()
	{
		// Resume after game over leaves the game over screen showing, and the ad is not shown
		// again.
		Do ("click OnPlayClicked", "wait 62.1", "click OnResumeClicked", "wait 1.1");
		Assert.StartsWith ("screen: GameOverScreen", Screen);
		Assert.Equal (1, Printed ("[ad] Unity ad"));
	}

	[Fact]
	public void BestScoreIsSavedAtOnceKeptAcrossRunsAndNotLowered ()
	{
		NextBuckets ("Bukect_red");
		Do ("click OnPlayClicked", "wait 3.3", ThrowRed, "wait 4.2");
		// The best score is written to the prefs file as soon as the catch scores.
		Assert.Equal ("highScorestring=20", System.IO.File.ReadAllText ("playerprefs.txt").Trim ());
		Example.BuildScene ();
		// A rebuilt scene and one frame start a new run, which reads the best score back from the
		// file.
		Engine.Frame ();
		Do ("click OnHighScoreCliked");
		Assert.StartsWith ("screen: HighScoresScreen | best 20\n", Screen);
		Do ("key Escape", "click OnPlayClicked", "wait 62.1");
		// A round ending at 0 leaves the best at 20.
		Assert.StartsWith ("screen: GameOverScreen | score 0 | best 20\n", Screen);
	}

	[Fact]
	public void RestartAndMenuClearTheRoundAndBringNewBalls ()
	{
		Do ("click OnPlayClicked", "wait 62.1");
		Assert.NotEmpty (Tagged (bucketTags));
		Do ("click OnRestartClicked");
		Assert.Equal ("screen: GamePlay | time 60 | score 0 | bonus \nmusic on", Screen);
		Do ("wait 1");
		Assert.Equal (4, Tagged ("Ball_black", "Ball_yellow", "Ball_blue", "Ball_red").Count);
		Do ("wait 62", "click OnmanuClicked");
		Assert.Equal ("screen: MainScreen\nmusic off", Screen);
	}

	[Fact]
	public void BucketSpawnedAfterSixtySecondsOfTheGameMovesAtNine ()
	{
		Do ("click OnPlayClicked", "wait 61.1");
		// A newly spawned bucket is the one past x = 39.
		var bucket = Tagged (bucketTags).Find (b => b.transform.position.x > 39).transform;
		float x = bucket.position.x;
		Do ("wait 0.5");
		// It moves 4.5 units in half a second, so nine units a second after sixty seconds of play.
		Assert.Equal (4.5f, x - bucket.position.x, 1);
		Do ("wait 1", "click OnRestartClicked", "wait 1.05");
		bucket = Tagged (bucketTags).Find (b => b.transform.position.x > 39).transform;
		x = bucket.position.x;
		Do ("wait 1");
		// After a restart a new bucket moves 8.5 units a second again.
		Assert.Equal (8.5f, x - bucket.position.x, 1);
	}

	[Fact]
	public void StartAppAdShowsThreeSecondsIntoPlay ()
	{
		// Five seconds on the menu come first, so the three seconds must count from play.
		Do ("wait 5", "click OnPlayClicked", "wait 2.9");
		Assert.Equal (0, Printed ("[ad] StartApp ad"));
		Do ("wait 0.2");
		Assert.Equal (1, Printed ("[ad] StartApp ad"));
	}
}
