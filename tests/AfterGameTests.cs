/*
 * Drives the after-game level, level 2, by clicks, typing and keys, then checks the screen and
 * which level gets loaded. Each test sets stored values right after Play.Launch, before the first
 * command starts the scripts, so those values reach them.
 */
using UnityEngine;
using Xunit;

public class AfterGameTests
{
	[Fact]
	public void AfterGameScreenPlaysAgainGoesToTheMenuAndShares()
	{
		Play.Launch(2);
		PlayerPrefs.SetInt("CurrentScore", 730);
		string screen = Play.Screen();
		Assert.Contains("guitexture ScoreBG", screen);
		Assert.Contains("guitext 730 Points", screen);
		string shared = Play.Run("click 500 480", "screen");
		Assert.Contains("showLoginDialog", shared);
		Assert.Contains("showPostMessageDialogWithOptions", shared);
		// The click loads another level, so each later check relaunches level 2 first.
		Assert.Contains("LoadLevel 3", Play.Run("click 500 390"));
		Play.Launch(2);
		Assert.Contains("LoadLevel 5", Play.Run("click 450 650"));
		Play.Launch(2);
		Assert.Contains("LoadLevel 5", Play.Run("key escape"));
	}

	[Fact]
	public void RegistrationFormShowsItsErrorPopupsUntilTheirButtonClosesThem()
	{
		Play.Launch(2);
		Play.Run("click 500 560");
		Assert.Contains("guitexture RegisterBG", Play.Screen());
		// Uses the form's rows (NRIC at y 155, mobile at 230) and submits at 560 590 with name and
		// email empty and the agreement unticked.
		Play.Run("click 500 155", "type 12345", "click 500 230", "type 9123 4567", "click 560 590");
		Assert.Contains("texture PopUpError", Play.Screen());
		Play.Run("click 900 650");
		Assert.DoesNotContain("PopUpError", Play.Screen());
		Play.Run("click 470 360", "click 560 590");
		// The trailing newline matches only the plain popup, not PopUpErrorNRIC, whose line also
		// begins with this text.
		Assert.Contains("texture PopUpError\n", Play.Screen());
		Play.Run("click 900 650", "click 500 85", "type Lee Ann", "click 500 303", "type lee@mail.example", "click 560 590");
		Assert.Contains("texture PopUpErrorNRIC", Play.Screen());
		Play.Run("click 900 650");
		Assert.DoesNotContain("PopUpError", Play.Screen());
		Assert.Contains("field 12345\nfield 9123 4567", Engine.Shown());
	}
}
