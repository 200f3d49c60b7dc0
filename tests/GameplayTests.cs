using UnityEngine;
using Xunit;

public class GameplayTests
{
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
}
