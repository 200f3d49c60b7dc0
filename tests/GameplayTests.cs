/*
 * Plays the gameplay level, level 1, by swipes and waits, and checks the score panel's labels,
 * PlayerPrefs and the SpawningPeople component on the ball. Kickoff keeps the ball and its spawner
 * in static fields for the tests and Layout to read; a test that relaunches looks the spawner up
 * again.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests
{
	static GameObject ball;
	static SpawningPeople spawning;

	// The gameplay level, past the two seconds before the total shows.
	static void Kickoff()
	{
		Play.Launch(1);
		Play.Run("wait 2.5");
		ball = GameObject.Find("ball");
		spawning = ball.GetComponent<SpawningPeople>();
	}

	[Fact]
	public void TenSwipesEndTheGameSaveTheScoreAndRaiseTheHighScoreOnlyWhenBeaten()
	{
		// Runs twice: with high score 1, then 99999 (1 + 99998). The next value, 199997, ends the
		// loop, so one game beats the stored score and one does not.
		for (int highScore = 1; highScore <= 99999; highScore += 99998)
		{
			Kickoff();
			PlayerPrefs.SetInt("HighScore", highScore);
			string output = "";
			for (int round = 0; round < 10; round++)
				output += Play.Run("swipe 512 700 512 " + (round % 2 == 0 ? 300 : 400), "wait 4.5");
			// After the tenth round the game loads level 4, a loading level that MenuTests shows
			// leads on to level 2.
			Assert.Contains("LoadLevel 4", output);
			Play.Run("wait 1");
			Assert.Equal(2, Engine.loadedLevel);
			int score = PlayerPrefs.GetInt("CurrentScore");
			Assert.True(score > 0);
			Assert.Contains("guitext " + score + " Points", Play.Screen());
			// A score of 1 is replaced by this game's score, while 99999 stays unless the game
			// beat it.
			Assert.Equal(System.Math.Max(score, highScore), PlayerPrefs.GetInt("HighScore"));
		}
	}

	[Fact]
	public void GoalsScoreSpeedCurveTargetAndAStreakBonusThatAMissResets()
	{
		Kickoff();
		spawning.SpawnTarget(spawning.TargetLocationsAvailable[1] as Transform, 0, 0, 0, 0, 200);
		Play.Run("swipe 512 700 612 500 612 300", "wait 0.5");
		// The curving swipe scores speed 66 and curve 25, and the 200-point target shows on the
		// panel with 50 goal points.
		Assert.Contains("label Speed  : 66\nlabel Curve  : 25\nlabel Target : 200\nlabel Goal    : 50\n", Play.Screen());
		Play.Run("wait 3.5");
		// The level is laid out again, and the new target sits on an object at the ball's x, so a
		// straight swipe can hit it.
		spawning.LoadPositions(1);
		GameObject spot = new GameObject("spot");
		spot.transform.position = new Vector3(ball.transform.position.x, -8, 59.5f);
		spawning.SpawnTarget(spot.transform, 0, 0, 0, 0, 200);
		Play.Run("swipe 512 700 512 400", "wait 0.5");
		// The second goal in a row shows 100 goal points, where the first showed 50.
		Assert.Contains("label Curve  : 0\nlabel Target : 200\nlabel Goal    : 100\n", Play.Screen());
		Play.Run("wait 2.5");
		Assert.Contains("label 700 pts", Play.Screen());
		// A swipe out to x 1000 misses, which resets the streak before the next goal.
		Play.Run("wait 1", "swipe 512 700 1000 500", "wait 4");
		spawning.LoadPositions(1);
		Play.Run("swipe 512 700 512 650", "wait 1.2");
		// A short swipe that the test carries into the goal by moving GoalTrigger onto the ball.
		// The goal shows 50 again, with speed, curve and target all 0.
		GameObject.Find("GoalTrigger").transform.position = ball.transform.position;
		Play.Run("wait 0.3");
		Assert.Contains("label Speed  : 0\nlabel Curve  : 0\nlabel Target : 0\nlabel Goal    : 50\n", Play.Screen());
	}

	[Fact]
	public void ARoundEndsOnceWhenSeveralMissChecksFireTogether()
	{
		Kickoff();
		string output = Play.Run("swipe 512 700 1000 500", "wait 4");
		// More than ten pieces after the split means ballMiss was printed over ten times in one
		// round, yet the screen shows one miss and only the second round's texture.
		Assert.True(output.Split("ballMiss").Length > 10);
		Assert.Contains("shown miss_word", Engine.Shown());
		Assert.StartsWith("texture levelTexture2", Play.Screen());
	}

	[Fact]
	public void SwipesThatEndLowerThanTheyBeganAndTapsShootNothing()
	{
		Kickoff();
		Vector3 spot = ball.transform.position;
		// A swipe from y 650 down to 740 ends lower than it began. A click is a swipe of no length
		// and prints its own message.
		Assert.Contains("you can only shoot infront!!!", Play.Run("swipe 512 650 512 740"));
		Assert.Contains("stop shooting", Play.Run("click 512 700"));
		Play.Run("wait 6");
		// Six seconds later the ball has not moved and the first round is still on screen.
		Assert.True(spot == ball.transform.position);
		Assert.StartsWith("texture levelTexture1", Play.Screen());
	}

	[Fact]
	public void PauseMenuResumesRestartsAndGoesToTheMenu()
	{
		Play.Launch(1);
		Play.Run("click 970 720", "wait 0.5");
		Assert.Contains("texture pauseTexture", Play.Screen());
		Play.Run("click 700 200", "wait 0.5");
		Assert.DoesNotContain("texture pauseTexture", Play.Screen());
		Play.Run("key escape", "wait 0.5");
		Assert.Contains("texture pauseTexture", Play.Screen());
		Assert.Contains("LoadLevel 3", Play.Run("click 700 340"));
		Play.Launch(1);
		Play.Run("key escape", "wait 0.5");
		Assert.Contains("LoadLevel 5", Play.Run("click 700 480"));
	}

	// A layout told apart by the ball's spot, the defenders with their jump flags, and the targets.
	static string Layout()
	{
		string layout = ball.transform.position.x + "|";
		for (int i = 0; i < spawning.WallSpawnedArray.Count; i++)
			layout += ((GameObject)spawning.WallSpawnedArray[i]).transform.position.x + "" + spawning.WallJumpArray[i] + ",";
		foreach (GameObject target in spawning.TargetSpawned)
			layout += "|" + target.transform.position.x;
		return layout;
	}

	[Fact]
	public void LayoutsDoNotRepeatWithinTheirBandReplaceTheLastAndTheirJumpersJump()
	{
		Kickoff();
		for (int game = 0; game < 20; game++)
		{
			Play.Launch(1);
			Play.Run("screen");
			spawning = GameObject.Find("ball").GetComponent<SpawningPeople>();
			string[] layouts = new string[11];
			for (int level = 1; level <= 10; level++)
			{
				spawning.LoadPositions(level);
				layouts[level] = Layout();
				string screen = Play.Screen();
				// Each defender and target from the current layout is shown exactly once, so
				// nothing from the previous layout stays drawn.
				Assert.Equal(spawning.WallSpawnedArray.Count, screen.Split('\n').Count(line => line == "shown WallPlayer(Clone)"));
				Assert.Equal(spawning.TargetSpawned.Count, screen.Split('\n').Count(line => line == "shown Target1(Clone)"));
			}
			// layouts[0] is never set. Skip(3).Take(3) covers levels 3 to 5, which must all
			// differ; Skip(6) covers levels 6 to 10, which must give five distinct layouts.
			Assert.Equal(3, layouts.Skip(3).Take(3).Distinct().Count());
			Assert.Equal(5, layouts.Skip(6).Distinct().Count());
		}
		// Shoots in the level 10 layout from the last relaunch. Afterwards only a defender's
		// goalKeeper child whose jump flag is set may play "jump".
		Play.Run("swipe 512 700 512 300");
		for (int i = 0; i < spawning.WallSpawnedArray.Count; i++)
		{
			Transform defender = ((GameObject)spawning.WallSpawnedArray[i]).transform;
			foreach (Transform child in defender)
				Assert.Equal(child.name == "goalKeeper" && (bool)spawning.WallJumpArray[i], child.animation.IsPlaying("jump"));
		}
	}

	[Fact]
	public void TargetsSlideBetweenTheirBoundsBlinkAndStayHiddenOnceHit()
	{
		Kickoff();
		spawning.SpawnTarget(spawning.TargetLocationsAvailable[0] as Transform, 1, 10, 5, 0, 200);
		Transform slider = ((GameObject)spawning.TargetSpawned[0]).transform;
		// Both start values lie past the far side of their expected ranges (0 above -24, -100
		// below -9), so the frames set them.
		float least = 0;
		float most = -100;
		// 300 waits of 0.02 seconds give 6 seconds, in which the target must reach both ends of
		// its slide.
		for (int frame = 0; frame < 300; frame++)
		{
			Play.Run("wait 0.02");
			least = Mathf.Min(least, slider.position.x);
			most = Mathf.Max(most, slider.position.x);
		}
		Assert.InRange(least, -26, -24);
		Assert.InRange(most, -9, -7);
		spawning.LoadPositions(1);
		GameObject spot = new GameObject("spot");
		spot.transform.position = new Vector3(0, -6, 58);
		spawning.SpawnTarget(spot.transform, 2, 0, 0, 1, 200);
		GameObject blinker = (GameObject)spawning.TargetSpawned[0];
		// The checks at 0.9, 1.1 and 2.1 seconds find the target shown, then hidden, then shown
		// again.
		Play.Run("wait 0.9");
		Assert.True(blinker.active);
		Play.Run("wait 0.2");
		Assert.False(blinker.active);
		Play.Run("wait 1");
		Assert.True(blinker.active);
		Play.Run("swipe 512 700 512 400", "wait 0.5");
		Assert.Contains("label Target : 200", Play.Screen());
		Play.Run("wait 2");
		// Once hit by the straight shot, the target is still hidden two seconds later, long past
		// its next blink.
		Assert.False(blinker.active);
	}
}
