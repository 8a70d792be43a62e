/*
 * Plays the cannon scene for 300 frames with a thrown ball, then checks where it landed, the
 * points it added and what the score server answered. Round points the scene at a server through
 * SCORE_URL before loading it. The first test runs a ScoreServer on a free port, plays two rounds
 * and checks the second answer. The second test posts to a port where nothing listens and reads
 * the printed error.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The cannon round: the ball's flight, the score and its post to the score server.
public class CannonTests
{
	static int FreePort()
	{
		// Binding to port 0 lets the system pick a free port, and stopping frees it again. In the
		// second test nothing listens there, so the post is refused.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	static CannonBall Round(string url)
	{
		// The URL has to be in place before Load, and the 7 points before the frames run, because
		// the round adds its score to them.
		Environment.SetEnvironmentVariable("SCORE_URL", url);
		Play.Load("Cannon");
		PlayerPrefs.SetInt("YourPoints", 7);
		var ball = Play.Get<CannonBall>("Baby(Clone)");
		ball.rigidbody.velocity = new Vector3(0, 5, 20);
		// At 0.02 s a frame, 300 frames are six seconds, long enough for the ball thrown at 5 up
		// and 20 forward to land and stop.
		Engine.Frames(300);
		return ball;
	}

	[Fact]
	public void LandedBallScoresPostsAndShowsTheServersAnswer()
	{
		string url = "http://127.0.0.1:" + FreePort() + "/";
		var server = ScoreServer.Start(url);
		try
		{
			var ball = Round(url);
			Assert.Equal(0, ball.transform.position.y);
			// The landing z plus 8 rounds to the 20 m that both the server's answer and the label
			// show.
			Assert.Equal(20, Mathf.Round(ball.transform.position.z + 8));
			Assert.Equal(5, ball.Score);
			// The 7 set in Round plus the ball's 5 points.
			Assert.Equal(12, PlayerPrefs.GetInt("YourPoints"));
			Assert.Equal("First round for Anonymous: 20 m", ball.Display);
			Assert.Contains("Label (407, 240, 400, 20) 20 Meters", Engine.ScreenLines);
			Play.Click(700, 500);
			Assert.Empty(Engine.Objects);
			// A second round against the same running server is answered with the best so far, not
			// a first round.
			Assert.Equal("Best for Anonymous so far: 20 m", Round(url).Display);
		}
		finally
		{
			server.Stop();
		}
	}

	[Fact]
	public void FailedPostIsPrintedAndTheRoundStillEnds()
	{
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			var ball = Round("http://127.0.0.1:" + FreePort() + "/");
			Assert.Equal(5, ball.Score);
			Assert.Null(ball.Display);
			Assert.Contains("Connection refused", output.ToString());
		}
		finally
		{
			// SetOut changes the output for the whole process, so it is put back on standard
			// output even if an assertion fails.
			Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		}
	}
}
