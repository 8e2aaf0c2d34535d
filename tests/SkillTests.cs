/*
 * Uses the energy skills in a running level, checking their cost, their effect on zombies and hp,
 * the refusal sound when energy or the need is lacking, and the energy refill over time.
 */
using UnityEngine;
using Xunit;

public class SkillTests : GameTest
{
	[Fact]
	public void FreezeStopsZombiesAndSpawningForItsUpgradedDuration()
	{
		// A stored freeze duration of 3 means the zombies stay still for 3 s.
		StartLevel("prefsFreezeDuration 3");
		Do("wait 1.6");
		Vector3[] standing = Standing();
		Assert.Single(standing);
		Assert.Contains("sound: Freeze", Do("click Btn_Freeze"));
		// The freeze costs 150 of the 300 energy.
		Assert.Equal("150/300", Text("EnergyAmt"));
		// Child 1 is the freeze effect shown on each zombie.
		Assert.True(Living()[0].transform.GetChild(1).gameObject.activeSelf);
		// The freeze button cannot be clicked while a freeze is running.
		Assert.Contains("no active, enabled button", Do("click Btn_Freeze"));
		Do("wait 2.8");
		Assert.Equal(standing, Standing());
		// Energy refills by 1 a second.
		Assert.Equal("153/300", Text("EnergyAmt"));

		// Bomb costs 200: refused.
		Assert.Contains("sound: SkillFail", Do("click Btn_Bomb"));
		Assert.Equal("153/300", Text("EnergyAmt"));
		// At 3.1 s the freeze is over, so its effect is hidden and the zombie walks on.
		Do("wait 0.3");
		Assert.False(Living()[0].transform.GetChild(1).gameObject.activeSelf);
		Assert.NotEqual(standing[0], Living()[0].transform.position);
		// Spawning goes on 1.5 s after the freeze.
		Do("wait 1.5");
		Assert.Equal(2, Living().Length);
	}

	[Fact]
	public void BombHitsEveryZombieAndHealRestoresHpUpToTheMaximum()
	{
		// With regen at 100 a second, energy refills within a few seconds.
		StartLevel("prefsMaxHp 3", "prefsHealAmount 5", "prefsEnergyRegenPerSeconds 100");
		Do("wait 3.2");
		Assert.Equal(2, Living().Length);
		string printed = Do("click Btn_Bomb");
		Assert.Contains("sound: Explosion", printed);
		// The bomb kills both zombies, and 2 kills times 5 give a score of 10.
		Assert.Equal(2, printed.Split("sound: ZombieKilled").Length - 1);
		Assert.Empty(Living());
		Assert.Equal("Score: 10", Text("Text_Score"));
		// The bomb costs 200: 300 - 200 = 100.
		Assert.Equal("100/300", Text("EnergyAmt"));
		GameObject explosion = GameObject.Find("Explosion");
		Assert.Equal("Explode", explosion.GetComponent<Animator>().state);
		Do("wait 1");
		Assert.False(explosion.activeSelf);

		// At full hp heal is refused even with the energy for it.
		Do("wait 1");
		// From 100, two seconds at 100 a second bring the energy to 300, its cap.
		Assert.Equal("300/300", Text("EnergyAmt"));
		Assert.Contains("sound: SkillFail", Do("click Btn_Heal"));
		Assert.Equal("300/300", Text("EnergyAmt"));
		Until(() => Text("HpAmt") != "3/3");
		Assert.Equal("2/3", Text("HpAmt"));
		string energy = Text("EnergyAmt");
		Assert.Contains("sound: Heal", Do("click Btn_Heal"));
		// A heal of 5 from 2/3 stops at the maximum of 3.
		Assert.Equal("3/3", Text("HpAmt"));
		// A heal costs 250 energy.
		Assert.Equal(int.Parse(energy.Split('/')[0]) - 250 + "/300", Text("EnergyAmt"));
		// Regen stops at the maximum.
		Do("wait 3");
		Assert.Equal("300/300", Text("EnergyAmt"));
	}
}
