/*
 * Runs the game against GameServer, started for each test on the port that Play routes the game's
 * HTTP through. It checks leaderboard pages, registration, score submission, connection errors,
 * install tracking and rank suffixes. Ask reaches the same server to read the results back. Each
 * server is disposed of at the end of its using block, so a test with no server block finds
 * nothing listening.
 */
using System;
using System.Collections;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

// Each test starts the server stand-in on the loopback port that the game's requests go to.
public class ServerTests
{
	// Asks the server as the game does, and decodes its answer.
	static Hashtable Ask(string page, string fields)
	{
		// With the proxy at Play.port, the request reaches GameServer whatever its host name, just
		// as the game's requests do through HTTP_PROXY.
		HttpClient client = new HttpClient(new HttpClientHandler { Proxy = new WebProxy("http://127.0.0.1:" + Play.port) });
		StringContent form = new StringContent(fields, Encoding.UTF8, "application/x-www-form-urlencoded");
		// Blocks on Result; an answer that is not JSON decodes to null.
		return (Hashtable)MiniJSON.jsonDecode(client.PostAsync("http://www.scores.example/GameAR/WebServices/" + page, form).Result.Content.ReadAsStringAsync().Result);
	}

	[Fact]
	public void LeaderboardShowsLoadingRowsUntilTheAnswerThenTheRankTheHighScoreAndBothPages()
	{
		using (WebApplication server = GameServer.Start(Play.port))
		{
			Play.Launch();
			PlayerPrefs.SetString("UserID", "3");
			PlayerPrefs.SetInt("HighScore", 1975);
			Play.Run("click 830 380");
			// Until the server answers, the rows read loading...; half a second later they hold
			// names and points.
			Assert.Contains("label #5\nlabel loading...\nlabel loading...\n", Play.Screen());
			Play.Run("wait 0.5");
			Assert.Contains("label 3rd\nlabel 1975 points\nlabel #1\nlabel Aisha\nlabel 2480\n", Play.Screen());
			// The page button shows rows 6 to 10. Engine.Shown then reads the same screen again
			// without running another command.
			Play.Run("click 685 580");
			Assert.Contains("label #6\nlabel Grace\nlabel 1420\n", Play.Screen());
			Assert.Contains("label #10\nlabel Kumar\nlabel 760\n", Engine.Shown());
			// RemoveRange(7, 3) drops indices 7 to 9, so the page lists fewer rows than it shows,
			// and drawing must still throw nothing.
			GameObject.Find("mainmenu").GetComponent<mainmenu>().leader.RemoveRange(7, 3);
			Assert.DoesNotContain("Exception", Play.Run("screen"));
		}
	}

	[Fact]
	public void RegistrationFromTheAfterGameScreenStoresThePlayer()
	{
		using (WebApplication server = GameServer.Start(Play.port))
		{
			Play.Launch(2);
			PlayerPrefs.SetInt("CurrentScore", 3000);
			// Fills name, NRIC, mobile and email by row, then opens the terms; the mobile field
			// keeps the number without its plus sign.
			Play.Run("click 500 560", "click 500 85", "type Lee Ann", "click 500 155", "type S1234567D", "click 500 230", "type +65 9123-4567", "click 500 303", "type lee@mail.example", "click 700 360");
			Assert.Contains("scroll 0,0\nlabel TERMS AND CONDITIONS", Play.Screen());
			Play.Run("swipe 500 400 500 300");
			Assert.Contains("scroll 0,999", Play.Screen());
			Play.Run("click 900 670", "click 470 360");
			string screen = Play.Screen();
			Assert.DoesNotContain("scroll", screen);
			Assert.Contains("field Lee Ann\nfield S1234567D\nfield 65 9123-4567\nfield lee@mail.example\ntoggle on\n", screen);
			// Submitting shows a connecting screen until the server answers, then the thank-you
			// screen.
			Play.Run("click 560 590");
			Assert.Contains("texture ConnectingBG", Play.Screen());
			Play.Run("wait 0.5");
			Assert.Contains("guitexture ThankYouBG", Play.Screen());
			Assert.Equal("11", PlayerPrefs.GetString("UserID"));
			Assert.Equal("Lee Ann", PlayerPrefs.GetString("name"));
			Assert.Equal(1, PlayerPrefs.GetInt("isRegistered"));
			// The new player's 3000 points beat the top listed 2480, so user 11 ranks first.
			Assert.Equal("1", Ask("Leaderboard.ashx", "Userid=11")["userRank"]);
		}
	}

	[Fact]
	public void ARegisteredPlayersSubmissionRaisesTheirBest()
	{
		using (WebApplication server = GameServer.Start(Play.port))
		{
			Play.Launch(2);
			PlayerPrefs.SetInt("isRegistered", 1);
			PlayerPrefs.SetString("UserID", "10");
			PlayerPrefs.SetInt("CurrentScore", 2000);
			Play.Run("click 500 560", "wait 0.5");
			Assert.Contains("guitexture ThankYouBG", Play.Screen());
			// A registered player sees no form: the click submits the current score with the
			// stored UserID.
			Assert.Contains("SubmitPoint.ashx AppID=YOUR_APP_ID&UserID=10&Point=2000", Play.Printed());
			// User 10's best rises to 2000, which is below the top 2480 and ranks 3rd.
			Assert.Equal("3", Ask("Leaderboard.ashx", "Userid=10")["userRank"]);
		}
	}

	[Fact]
	public void WithNothingListeningTheConnectionErrorPopupShowsUntilItsButtonClosesIt()
	{
		// No GameServer is started here, so the game's request to the loopback port fails.
		Play.Launch(2);
		PlayerPrefs.SetInt("isRegistered", 1);
		Play.Run("click 500 560", "wait 0.5");
		Assert.Contains("texture ConnectingError", Play.Screen());
		Play.Run("click 900 650");
		Assert.DoesNotContain("ConnectingError", Play.Screen());
		Assert.Contains("LoadLevel 3", Play.Run("click 500 390"));
	}

	[Fact]
	public void InstallTrackingIsSentOnceALaunchAndTheFlurrySessionEndsOnPause()
	{
		using (WebApplication server = GameServer.Start(Play.port))
		{
			// This static flag outlives launches, so it is cleared to let this launch behave as
			// the first one.
			FlurryEndSession.created = false;
			Play.Launch();
			string output = Play.Run("wait 0.5");
			Assert.Contains("-->inmobi tracking done", output);
			Assert.Contains("-->adsmobi tracking done", output);
			Assert.Contains("GameServer: POST /oapi/dl.jsp app=YOUR_SMAATO_APP_ID&ownid=", Play.Printed());
			Assert.Contains("GameServer: GET /downloads/trackerV1?adv_id=YOUR_INMOBI_ADVERTISER_ID&udid=", Play.Printed());
			Assert.Contains("&timestamp=" + DateTime.Now.ToString("yyyy-MM-dd_HH:"), Play.Printed());
			// Going back to the menu through level 5 does not send the install request again in
			// the same launch.
			Application.LoadLevel(5);
			Play.Run("wait 0.5");
			Assert.Equal(0, Engine.loadedLevel);
			Assert.Single(Play.Printed().Split('\n'), line => line.StartsWith("GameServer: POST /oapi/dl.jsp"));
			Assert.Contains("FlurryAndroid.onEndSession", Play.Run("pause"));
		}
	}

	[Fact]
	public void RankSuffixesFollowTheLastDigitSaveForTheTeens()
	{
		using (WebApplication server = GameServer.Start(Play.port))
		{
			// Each player registered here beats the seed and every later one, so the k-th is k-th.
			string[] ids = new string[114];
			// Points run from 999999 down to 999887, so each new player ranks just below the
			// earlier ones and ids[rank] holds that rank's player; ids[0] stays unused.
			for (int rank = 1; rank <= 113; rank++)
				ids[rank] = (string)Ask("RegUser.ashx", "Name=p&Email=e&NRIC=n&Mobile=1&Point=" + (1000000 - rank))["UserID"];
			// 11th to 13th and 111th to 113th end in th whatever their last digit, while 101st
			// keeps st.
			foreach (string expected in new string[] { "1st", "2nd", "3rd", "4th", "11th", "12th", "13th", "21st", "22nd", "23rd", "101st", "111th", "112th", "113th" })
			{
				Play.Launch();
				// The number before the two-letter suffix indexes ids: "113th" gives 113.
				PlayerPrefs.SetString("UserID", ids[int.Parse(expected.Substring(0, expected.Length - 2))]);
				Play.Run("click 830 380", "wait 0.5");
				Assert.Contains("label " + expected + "\n", Play.Screen());
			}
		}
	}
}
