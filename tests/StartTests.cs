/*
 * Walks from the menu through the story screen into the game by clicks alone, then checks the
 * header text, the resource labels on the screen and that quit ends the player.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void MenuToStoryScreenToGameByClicks()
	{
		using var game = new Session();
		game.Run("click BtnPlay");
		Assert.Contains("44 mission days", game.Run("show TxtStory"));
		game.Run("click BtnStart", "wait 5");
		Assert.Contains("SCORE: 0 - MISSION DAY: 001 (44)", game.Run("show TxtMissionDay"));
		string screen = game.Run("show");
		foreach (string hud in new[] { "TxtMemory", "TxtPoint", "TxtPointGen", "TxtComponent", "TxtElectricity", "TxtElectricityGen" })
			Assert.Contains(hud + ": ", screen);
		Assert.False(Player.Command("quit"));
	}
}
