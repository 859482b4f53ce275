/*
 * Puts a slot straight into its battle scene and plays it to each end: taking the area, losing the
 * suit, running out of fuel, an overdose, escaping and evading. Each test then reads the result
 * text, the slot's datamanager values and, for some, the scene that follows.
 */
using System.Linq;
using Xunit;

public class BattleTests : Game
{
	static battlectrl Battle(int slot, int money = 1000, int dist = 50, int distnum = 0, float attackrate = 10, float battletime = 300)
	{
		var d = Begin();
		d.nowscenario = slot;
		d.money[slot] = money;
		d.dist[slot] = dist;
		d.distnum[slot] = distnum;
		d.fuel[slot] = 100;
		d.love[slot] = 20;
		d.nextmovedist = 1;
		d.nextbattleattackrate = attackrate;
		d.nextbattletime = battletime;
		// slot % 3 * 5 + 3 is the slot's battle scene: 8 for slot 1, and 3 for slots 0 and 3. The
		// extra frame after the load runs battlectrl's Start.
		Load(slot % 3 * 5 + 3);
		Engine.Frame();
		return (battlectrl)Engine.script;
	}

	[Fact]
	public void TakingTheAreaPaysLessRepairsRaisesLoveAndKeepsTheWounds()
	{
		var b = Battle(1, battletime: 1);
		b.armor = 72;
		b.bodydamage[3] = true;
		Play("wait 4.2");

		Assert.Equal("OCCUPIED THIS AREA", b.result.text);
		Assert.Equal(b.charaname + "_0\n1000\n-280\n720", b.award.text);
		// 720 = 1000 - 280, and adding it to the slot's 1000 makes 1720.
		Assert.Equal(1720, dm.money[1]);
		Assert.Equal(30, dm.love[1]);
		Assert.True(dm.bodydamage[1, 3]);
		Assert.False(dm.bodydamage[1, 2]);

		Play("wait 3.1");
		// Scene 6 is slot 1's base, and dist 50 less nextmovedist 1 leaves 49.
		Assert.Equal(6, Engine.scene);
		Assert.Equal(49, dm.dist[1]);
	}

	[Theory]
	[InlineData(1000, "MISSION FAILED", 1)]
	[InlineData(500, "GAME OVER", 0)]
	public void LosingTheSuitCostsAThousandAndAClone(int money, string result, int scene)
	{
		var b = Battle(0, money, attackrate: 1);
		b.armor = 10;
		Play("wait 3.1");

		Assert.Equal(result, b.result.text);
		// With 500 the balance falls to -500, and play ends at the menu, scene 0, rather than at
		// base scene 1.
		Assert.Equal(money - 1000, dm.money[0]);
		Assert.Equal(1, dm.clonenum[0]);
		Assert.Equal(0, dm.love[0]);

		Play("wait 3.1");
		Assert.Equal(scene, Engine.scene);
	}

	[Fact]
	public void RunningOutOfFuelIsGameOver()
	{
		var b = Battle(2);
		b.fuel = 0.01f;
		Play("wait 1.5");

		Assert.Equal("GAME OVER", b.result.text);
		Assert.Equal(0f, dm.fuel[2]);
		Assert.Equal(0, dm.money[2]);
		Play("wait 5.1");
		Assert.Equal(0, Engine.scene);
	}

	[Fact]
	public void SixPainDrugDosesKillThePilot()
	{
		var b = Battle(0);
		Play("wait 2.1", "PainDrug", "PainDrug", "PainDrug", "PainDrug", "PainDrug", "wait 1");
		Assert.DoesNotContain("PILOT IS DEAD", b.mestext.text);

		Play("PainDrug", "wait 0.1");
		Assert.Contains("PILOT IS DEAD", b.mestext.text);
		Assert.DoesNotContain("buttons0", Shown());

		Play("wait 3");
		Assert.Equal("MISSION FAILED", b.result.text);
		Assert.Equal(0, dm.money[0]);
		Assert.Equal(1, dm.clonenum[0]);
	}

	/// <summary>
	/// Slot 0 at 50 returns to base at 49. Slot 1 at dist 1 arrives, so distnum turns 1, dist
	/// resets to 100 and base 6 loads. Already at distnum 1, slot 0 reaches ending 4 and slot 3
	/// reaches true ending 5.
	/// </summary>
	[Theory]
	[InlineData(0, 0, 50, 1, 0, 49)]
	[InlineData(1, 0, 1, 6, 1, 100)]
	[InlineData(0, 1, 1, 4, 1, 1)]
	[InlineData(3, 1, 1, 5, 1, 1)]
	public void EscapeEndsTheBattleThenTheDistanceLeftPicksTheScene(int slot, int distnum, int dist, int scene, int nextdistnum, int nextdist)
	{
		var b = Battle(slot, dist: dist, distnum: distnum);
		Play("wait 2.1", "escape", "wait 3.1");

		Assert.Equal("ESCAPE SUCCEEDED", b.result.text);
		Assert.Equal(1000, dm.money[slot]);
		Assert.Equal(0, dm.love[slot]);
		Assert.Equal(1, dm.clonenum[slot]);

		Play("wait 3.1");
		Assert.Equal(scene, Engine.scene);
		Assert.Equal(nextdistnum, dm.distnum[slot]);
		Assert.Equal(nextdist, dm.dist[slot]);
	}

	[Fact]
	public void EvadeIsRefusedMidDodgeAndPutsOffOnlyAWarnedAttack()
	{
		var b = Battle(0, attackrate: 2.5f);
		// Any attack that an evade puts off is put off for good.
		b.minwave = b.maxwave = 100;
		Play("Evade", "Evade");
		Assert.Contains("daboku0", Shown());
		Assert.DoesNotContain("daboku1", Shown());

		// At 0.02 s a frame, 250 frames allow the warning up to 5 seconds to appear.
		for (int i = 0; i < 250 && !Shown().Contains("evadeinfo"); i++)
			Engine.Frame();
		Assert.Contains("evadeinfo", Shown());

		Play("Evade");
		Assert.DoesNotContain("evadeinfo", Shown());
		Assert.Contains("daboku1", Shown());
		Play("wait 3");
		Assert.Equal(100f, b.armor);
	}
}
