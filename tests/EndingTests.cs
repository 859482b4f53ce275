/*
 * Loads an ending scene for a slot at a given love and clicks through it. Love 90 in ending 4
 * gives GAME OVER and leaves the slot uncleared, love 100 in ending 9 gives the rescue and clears
 * the slot, and true ending 10 saves its clear and opens free mode.
 */
using System.Linq;
using Xunit;

public class EndingTests : Game
{
	static T Ending<T>(int slot, int love, int scene)
	{
		var d = Begin();
		d.nowscenario = slot;
		d.fuel[slot] = 80;
		d.love[slot] = love;
		Load(scene);
		Engine.Frame();
		return (T)(object)Engine.script;
	}

	[Fact]
	public void WithoutLoveTheEndingIsGameOverThenTheMenu()
	{
		var e = Ending<endingctrl>(0, 90, 4);
		Play("click");
		Assert.Equal("GAME OVER", e.buttonarea.text);
		Assert.NotEqual("", e.mesarea.text);

		Play("click", "wait 1.1");
		Assert.Equal(0, Engine.scene);
		Assert.False(dm.clearflag[0]);
		Assert.Equal(80f, dm.fuel[0]);
	}

	[Fact]
	public void WithLoveTheRescueEndingClearsTheSlot()
	{
		var e = Ending<endingctrl>(1, 100, 9);
		Play("click");
		Assert.Contains("マスター", e.mesarea.text);
		Assert.NotEqual("GAME OVER", e.buttonarea.text);

		Play("click");
		Assert.Equal(0f, dm.fuel[1]);
		Play("wait 4.2");
		Assert.Contains("subpanel", Shown());

		Play("tomenu", "wait 1.1");
		Assert.Equal(0, Engine.scene);
		Assert.True(dm.clearflag[1]);
	}

	[Fact]
	public void TrueEndingSavesItsClearAndOpensFreeMode()
	{
		Ending<true_endingctrl>(4, 100, 10);
		Play("wait 3.1");
		Assert.Contains("subpanel", Shown());

		Play("tomenu");
		Assert.True(ES2.LoadArray<bool>("clearflag")[4]);
		Play("wait 1.1");
		Assert.Equal(0, Engine.scene);
		Assert.Equal(0f, dm.fuel[4]);

		Play("wait 1.5");
		Assert.Equal(new[] { "freebuttons1" }, Shown().Where(n => n.StartsWith("freebuttons")));
		// Blank load buttons start shown, so a missing loadbuttons4 means it was hidden for the
		// slot whose fuel the ending set to 0.
		Assert.DoesNotContain("loadbuttons4", Shown());
	}
}
