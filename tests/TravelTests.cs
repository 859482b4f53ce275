/*
 * Puts a slot into its move scene with a set distance, leg and event. The tests then check the
 * move screen, what a choice costs and which scene follows.
 */
using System.Linq;
using Xunit;

public class TravelTests : Game
{
	static datamanager Slot(int slot, int dist, int movedist, int scenenum, float fuel, int money)
	{
		var d = Begin();
		d.nowscenario = slot;
		d.dist[slot] = dist;
		d.nextmovedist = movedist;
		d.nextmovescenenum = scenenum;
		d.fuel[slot] = fuel;
		d.money[slot] = money;
		// This loads scene 2 for slot 0 and scene 12 for slot 2. Load's frame only loads the
		// scene, so the test's first wait runs movectrl's Start.
		Load(slot % 3 * 5 + 2);
		return d;
	}

	[Theory]
	[InlineData(0, 70f, 0, 1, 48)]
	[InlineData(1, 40f, 300, 3, 50)]
	public void MoveShowsTheEventThenBuysFuelOrFightsWithoutTravelling(int choice, float fuel, int money, int scene, int dist)
	{
		var d = Slot(0, 50, 2, 5, 40, 300);
		var screen = Play("wait 0.1");

		Assert.Equal(2, Engine.scene);
		Assert.Contains("infotext: 50→48 | 40 | 300\n", screen);
		Assert.Contains("buttontexts0: " + d.movescene[5].selectmes[0] + "\n", screen);
		Assert.Contains("buttontexts1: " + d.movescene[5].selectmes[1] + "\n", screen);
		Assert.Equal(new[] { "buttons0", "buttons1" }, Shown().Where(n => n.StartsWith("buttons")));

		// Choice 0 turns the 300 money into fuel, from 40 to 70, and goes on to base 1 at 50 - 2 =
		// 48. Choice 1 keeps both and goes to battle 3 without moving.
		Play("Choose " + choice);
		Assert.Equal(fuel, d.fuel[0]);
		Assert.Equal(money, d.money[0]);

		Play("changescene", "wait 1.1");
		Assert.Equal(scene, Engine.scene);
		Assert.Equal(dist, d.dist[0]);
		Assert.Equal(0, d.distnum[0]);
	}

	[Fact]
	public void ArrivalShowsTheDestinationsEventAndStartsTheNextLeg()
	{
		var d = Slot(2, 2, 3, 15, 60, 1000);
		var screen = Play("wait 0.1");

		Assert.Equal(104, d.nextmovescenenum);
		Assert.Contains("infotext: 2→0 | 60 | 1000\n", screen);
		Assert.Contains("mestext: " + d.movescene[104].startmes.Replace("\n", " | ") + "\n", screen);

		Play("Choose 0", "changescene", "wait 1.1");
		Assert.Equal(11, Engine.scene);
		Assert.Equal(100f, d.fuel[2]);
		Assert.Equal(1, d.distnum[2]);
		Assert.Equal(100, d.dist[2]);
	}
}
