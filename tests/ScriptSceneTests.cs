/*
 * Tests scripts one at a time in bare scenes: each test resets the engine, adds a main camera and
 * a ball, then attaches one script to the ball or a separate object. It drives that script with
 * Example.Command or calls the script's method directly, then checks the ball's velocity or the
 * position of a newly made ball.
 */
using UnityEngine;
using Xunit;

/// <summary>Scripts that the main scene does not hold, each in a small scene of its own.</summary>
public class ScriptSceneTests
{
	/// <summary>
	/// Makes a tagged ball with a collider and a rigidbody; gravity is off, so its velocity comes
	/// only from the script under test.
	/// </summary>
	static Rigidbody Ball (string tag)
	{
		var ball = new GameObject (tag) { tag = tag };
		ball.AddComponent<Collider> ();
		var body = ball.AddComponent<Rigidbody> ();
		body.useGravity = false;
		return body;
	}

	/// <summary>
	/// Clears the engine and places a camera tagged MainCamera ten units back at z = -10.
	/// </summary>
	static void Scene ()
	{
		Engine.Reset ();
		var camera = new GameObject ("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.AddComponent<Camera> ();
	}

	[Fact]
	public void ClickOnABallPushesItUpAndForward ()
	{
		Scene ();
		var body = Ball ("Ball_red");
		body.gameObject.AddComponent<BallForceScripts> ().rg = body;
		// A swipe that starts and ends at the same point acts as a click.
		Example.Command ("swipe 400 300 400 300");
		Assert.True (body.velocity.y > 0 && body.velocity.z > 0);
	}

	[Fact]
	public void SwipeThrowsTheBallAndANewOneAppearsAtTheThrower ()
	{
		Scene ();
		var body = Ball ("Ball_blue");
		var thrower = new GameObject ("Thrower").AddComponent<NewBehaviourScript> ();
		thrower.transform.position = new Vector3 (0, -3, 0);
		thrower.Ball_blueprefab = new GameObject ("Ball_blue", false) { tag = "Ball_blue" };
		Example.Command ("swipe 400 300 500 400");
		Assert.True (body.velocity.y > 0 && body.velocity.z > 0 && body.velocity.x <= body.velocity.z);
		Example.Command ("wait 1.1");
		// The second blue ball is the new one, made at the thrower's position.
		Assert.Equal (new Vector3 (0, -3, 0).ToString (), GameObject.FindGameObjectsWithTag ("Ball_blue")[1].transform.position.ToString ());
	}

	[Fact]
	public void TimeBonusBounceGivesFortyUpwardAtOnce ()
	{
		Scene ();
		var body = Ball ("Bonus");
		var points = body.gameObject.AddComponent<PointsScript> ();
		points.rb = body;
		points.addTimeForce ();
		// The upward speed is 40 straight after the call, with no frame run.
		Assert.Equal (40f, body.velocity.y);
	}
}
