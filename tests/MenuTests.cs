/*
 * Writes a save from a bare datamanager, then starts the game. The tests check what the menu
 * shows, what a new game resets, and that the save round-trips between two starts.
 */
using System.IO;
using System.Linq;
using Xunit;

public class MenuTests : Game
{
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void MenuHidesEmptySlotsAndShowsTrueModeOnlyAfterTheFirstThreeClears(bool thirdclear)
	{
		// This datamanager sits on no GameObject; it only writes the save file that the Game base
		// class pointed ES2_FILE at.
		var saved = new datamanager();
		saved.fuel = new float[] { 100, 0, 100, 0, 0, 0 };
		saved.clearflag = new bool[] { true, true, thirdclear, false, false, false };
		saved.DataSave();

		Engine.Start();
		Play("wait 1.5");

		var shown = Shown();
		Assert.Contains("loadbuttons0", shown);
		// Blank load buttons start shown, so slot 1, at fuel 0, must have been hidden.
		Assert.DoesNotContain("loadbuttons1", shown);
		Assert.Contains("loadbuttons2", shown);
		Assert.Equal(thirdclear, shown.Contains("truenewbutton"));
		Assert.Equal(thirdclear, shown.Contains("trueloadbutton"));
	}

	/// <summary>
	/// newtrue 0 fills slot 3, whose base is scene 3 % 3 * 5 + 1 = 1, while slot 1's base is scene
	/// 6.
	/// </summary>
	[Theory]
	[InlineData("newgame 1", 1, 0, 6)]
	[InlineData("newtrue 0", 3, 100, 1)]
	public void NewGameResetsItsSlotAndLoadsItsBase(string button, int slot, int love, int scene)
	{
		var saved = new datamanager();
		saved.money[slot] = 5;
		saved.dist[slot] = 3;
		saved.fuel[slot] = 7;
		saved.love[slot] = 40;
		saved.distnum[slot] = 1;
		saved.DataSave();

		Engine.Start();
		Play("wait 2.5", button, "wait 1");

		Assert.Equal(scene, Engine.scene);
		Assert.Equal(slot, dm.nowscenario);
		Assert.Equal(1000, dm.money[slot]);
		Assert.Equal(50, dm.dist[slot]);
		Assert.Equal(100f, dm.fuel[slot]);
		Assert.Equal(love, dm.love[slot]);
		Assert.Equal(0, dm.distnum[slot]);
	}

	[Fact]
	public void SaveIsWrittenAtFirstStartAndReadBackByTheNext()
	{
		var first = Begin();
		Assert.True(File.Exists(save));

		first.money[4] = 2500;
		first.fuel[2] = 12.5f;
		first.bodydamage[2, 6] = true;
		first.clearflag[3] = true;
		first.howlong[1] = 31.25f;
		first.clonenum[0] = 2;
		first.DataSave();

		var next = Begin();
		Assert.NotSame(first, next);
		Assert.Equal(2500, next.money[4]);
		Assert.Equal(12.5f, next.fuel[2]);
		// bodydamage is saved with a "6 7;" header, so it comes back as a 6 by 7 array.
		Assert.Equal(6, next.bodydamage.GetLength(0));
		Assert.Equal(7, next.bodydamage.GetLength(1));
		Assert.True(next.bodydamage[2, 6]);
		Assert.False(next.bodydamage[2, 5]);
		Assert.True(next.clearflag[3]);
		Assert.Equal(31.25f, next.howlong[1]);
		Assert.Equal(2, next.clonenum[0]);
	}
}
