/*
 * Checks the menu, reached by Launch with no level, and levels 3 to 5, which only show a loading
 * page. The tests cover which page each menu button opens, where the back key leads, what a first
 * launch stores, and which level gets loaded.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Each loading level shows only its page and has loaded the next level by the first screen: 3
	/// to gameplay 1, 4 to after-game 2, 5 to menu 0.
	/// </summary>
	[Theory]
	[InlineData(3, 1)]
	[InlineData(4, 2)]
	[InlineData(5, 0)]
	public void LoadingLevelsShowTheirPageAndLoadTheNext(int level, int next)
	{
		Play.Launch(level);
		Assert.Equal("texture LoadingPage", Play.Screen());
		Assert.Equal(next, Engine.loadedLevel);
	}

	[Fact]
	public void FirstLaunchStoresTheDefaultsAndKeepsStoredValues()
	{
		Play.Launch();
		// Set after Launch cleared the prefs but before the first command, so it checks that a
		// stored value survives the defaults being written.
		PlayerPrefs.SetInt("HighScore", 420);
		Play.Run("screen");
		Assert.Equal("99", PlayerPrefs.GetString("rank"));
		Assert.Equal("I just", PlayerPrefs.GetString("name"));
		Assert.Equal("0", PlayerPrefs.GetString("UserID"));
		Assert.Equal(0, PlayerPrefs.GetInt("isRegistered"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("MusicValue"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("SoundValue"));
		Assert.Equal(420, PlayerPrefs.GetInt("HighScore"));
	}

	[Theory]
	[InlineData(280, "instructionPage1")]
	[InlineData(380, "LeaderboardBackground")]
	[InlineData(480, "PrizesBackground")]
	[InlineData(590, "SettingsBackground")]
	public void MenuButtonsOpenTheirPagesTheBackKeyReturnsAndQuitsFromTheMainPage(int y, string page)
	{
		Play.Launch();
		Play.Run("click 830 " + y);
		Assert.StartsWith("texture " + page, Play.Screen());
		Play.Run("key escape");
		Assert.StartsWith("texture MainBackground", Play.Screen());
		Assert.False(Engine.quit);
		// The first escape leaves a page; only the second, from the main page, quits.
		Assert.Contains("Quit", Play.Run("key escape"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void PlayLoadsTheGameplayThroughItsLoadingLevel()
	{
		Play.Launch();
		Assert.Contains("LoadLevel 3", Play.Run("click 830 180"));
		// Level 3 is a loading level; a tenth of a second later the gameplay level 1 is loaded, on
		// its first texture.
		Play.Run("wait 0.1");
		Assert.Equal(1, Engine.loadedLevel);
		Assert.StartsWith("texture levelTexture1", Play.Screen());
	}

	[Fact]
	public void InstructionsTurnFivePagesThenReturnToTheMenu()
	{
		Play.Launch();
		Play.Run("click 830 280");
		Assert.Contains("OpenURL http://www.studio.example/promo", Play.Run("click 700 185"));
		for (int page = 2; page <= 5; page++)
		{
			Play.Run("click 920 680");
			Assert.StartsWith("texture instructionPage" + page, Play.Screen());
		}
		// The fifth page's next button returns to the menu, and opening the instructions again
		// starts over at page 1.
		Play.Run("click 920 680");
		Assert.StartsWith("texture MainBackground", Play.Screen());
		Play.Run("click 830 280");
		Assert.StartsWith("texture instructionPage1", Play.Screen());
	}

	[Fact]
	public void PrizeTermsScrollByDragInsideTheirBoxAndCloseBeforeThePage()
	{
		Play.Launch();
		Play.Run("click 830 480", "click 100 720");
		Assert.Contains("scroll 0,0\nlabel TERMS AND CONDITIONS", Play.Screen());
		Play.Run("swipe 500 400 500 300");
		// Dragging up by 100 inside the box scrolls the terms to 0,999. The same drag at x 900 is
		// outside the box and leaves the scroll unchanged.
		Assert.Contains("scroll 0,999", Play.Screen());
		Play.Run("swipe 900 400 900 300");
		Assert.Contains("scroll 0,999", Play.Screen());
		Play.Run("click 900 670");
		Assert.DoesNotContain("scroll", Play.Screen());
		// With the terms open, escape closes only them and leaves the prizes page; the next close
		// click leaves the page.
		Play.Run("click 100 720", "key escape");
		Assert.StartsWith("texture PrizesBackground\naudio", Play.Screen());
		Play.Run("click 900 670");
		Assert.StartsWith("texture MainBackground", Play.Screen());
	}

	[Fact]
	public void SettingsStoreMusicAndSoundSetTheVolumesAndLogInToFacebook()
	{
		Play.Launch();
		// Opens settings; y 470 toggles music and 565 toggles sound, both from the default 1 to
		// off.
		Play.Run("click 830 590", "click 530 470", "click 530 565");
		Assert.Equal(0f, PlayerPrefs.GetFloat("MusicValue"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("SoundValue"));
		string screen = Play.Screen();
		// Both stored values of 0 show as off buttons and set the music, button and cheer sources
		// to volume 0.
		Assert.Contains("button offButton\nbutton offButton", screen);
		Assert.Contains("audio MainMenuMusic 0", screen);
		Assert.Contains("audio ButtonSound 0", screen);
		Assert.Contains("audio CheerSound 0", screen);
		Play.Run("click 530 470");
		Assert.Equal(1f, PlayerPrefs.GetFloat("MusicValue"));
		Assert.Contains("audio MainMenuMusic 1", Play.Screen());
		// Facebook's button opens the login dialog only while no session is open.
		Assert.Contains("showLoginDialog", Play.Run("click 225 265"));
		Assert.True(FacebookAndroid.isSessionValid());
		Assert.DoesNotContain("showLoginDialog", Play.Run("click 225 265"));
	}
}
