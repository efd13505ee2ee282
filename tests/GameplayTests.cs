using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : Play
{
	[Fact]
	public void EveryLevelBuildsAndPlaysASecond ()
	{
		for (int level = 1; level <= 20; level++) {
			var game = Level (level, tutorial: level == 1);
			game.Desok ();
			Frames.Run (1);
			Assert.True (Scenes.Find ("L" + level).activeSelf);
			Assert.Equal (game.PlayerPoints[level - 1].transform.position.x, game.Player.transform.position.x);
		}
	}
}
