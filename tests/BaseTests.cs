/*
 * Plays a new game in slot 1 from the menu and checks three things: the base, scene 6, saves the
 * slot; it shows destination entry 1*2+0 = 2; and route 0 or route 1 sends the player to move
 * scene 7 with that route's distance and event ranges.
 */
using Xunit;

public class BaseTests : Game
{
	[Fact]
	public void BaseSavesShowsItsDestinationAndTakesTheChosenRoute()
	{
		Engine.Start();
		var screen = Play("wait 2.5", "newgame 1", "wait 1.1", "wait 0.1");

		Assert.Equal(6, Engine.scene);
		Assert.Contains("disttext: WEST CITY\n", screen);
		Assert.Contains("mestext: " + dm.nextbasemes[2].Replace("\n", " | ") + "\n", screen);
		Assert.Contains("infotext: 50 | 100 | 1000\n", screen);
		Assert.Equal(1000, ES2.LoadArray<int>("money")[1]);
		Assert.Equal(50, ES2.LoadArray<int>("dist")[1]);

		Play("tomove 0");
		Assert.Equal(7, Engine.scene);
		Assert.InRange(dm.nextmovedist, 1, 3);
		Assert.InRange(dm.nextmovescenenum, 10, 19);

		// With distnum 1 the entry becomes 1*2+1 = 3, the slot's second destination.
		dm.distnum[1] = 1;
		dm.ChangeScene(0, "tobase");
		screen = Play("wait 0.1");
		Assert.Equal(6, Engine.scene);
		Assert.Contains("disttext: CAPITAL\n", screen);
		Assert.Contains("mestext: " + dm.nextbasemes[3].Replace("\n", " | ") + "\n", screen);

		Play("tomove 1");
		Assert.Equal(7, Engine.scene);
		Assert.InRange(dm.nextmovedist, 1, 6);
		Assert.InRange(dm.nextmovescenenum, 0, 9);
	}
}
