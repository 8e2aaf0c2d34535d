using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : GameTest
{
	private static GameObject Boss()
	{
		return GameObject.FindGameObjectsWithTag("Zombie_Boss").SingleOrDefault();
	}

	/// <summary>Kills every zombie as it comes until the first boss is there.</summary>
	private string FifteenKills(params string[] savedPrefs)
	{
		StartLevel(savedPrefs);
		string printed = Defend(40, () => Boss() != null);
		// Each kill gives 5 score and 1 brain, each human at the brain 5 and 5.
		int humans = (5 * Brains() - Score()) / 20;
		Assert.Equal(15, Brains() - 5 * humans);
		return printed;
	}

	[Fact]
	public void ABossComesAtFifteenKillsTakesTenTapsAndUnlocksFastZombies()
	{
		Assert.Contains("sound: ZombieBossEntrance", FifteenKills());
		GameObject boss = Boss();
		Transform greenBar = boss.transform.GetChild(2);
		Assert.Equal(1, greenBar.localScale.x);
		Assert.True(boss.transform.GetChild(3).gameObject.activeSelf);

		int score = Score(), brains = Brains();
		Assert.Contains("sound: ZombieHit", Tap(boss));
		Assert.Equal(0.9f, greenBar.localScale.x, 4);
		Assert.Equal(new Color(1, 0, 0), boss.GetComponent<SpriteRenderer>().color);
		for(int i = 0; i < 8; i++)
		{
			Tap(boss);
		}
		Assert.Equal(score, Score());
		Assert.Contains("sound: ZombieKilled", Tap(boss));
		Do("wait 0.1");
		// The ninth tap's red flash, ending after the kill, leaves the boss transparent.
		Assert.Equal(0, boss.GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(score + 10, Score());
		Assert.Equal(brains + 10, Brains());
		Assert.False(greenBar.gameObject.activeSelf);
		Assert.True(boss.transform.GetChild(0).gameObject.activeSelf);
		Do("wait 1.5");
		Assert.False(boss.activeSelf);

		Defend(30, () => Shown("Zombie_Fast(Clone)"));
		Assert.True(Shown("Zombie_Fast(Clone)"));
	}

	[Fact]
	public void ABossReachingTheBrainEndsTheRunAndTheUpgradedBombHitsIt()
	{
		FifteenKills("prefsBombDamage 4");
		Do("click Btn_Bomb");
		Assert.Equal(0.6f, Boss().transform.GetChild(2).localScale.x, 4);
		// Only the other zombies are tapped.
		Defend(20, () => Shown("Panel_GameOver"), "Zombie");
		Assert.True(Shown("Panel_GameOver"));
		Assert.Equal("1/1", Text("HpAmt"));
		Assert.Null(Boss());
	}
}
