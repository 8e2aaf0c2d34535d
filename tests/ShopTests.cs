/*
 * Exercises the shop against saved preferences: each purchase takes its price in brains, raises a
 * level shown as text, saves the upgraded value and shows a notification. The tests also cover
 * buying at the price limit, stopping at level 10, stored values of zero or below, and the
 * rewarded video that grants brains.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	[Fact]
	public void UpgradesCostTheirPriceRaiseTheLevelAndSave()
	{
		Start("prefsBrains 10000");
		Do("click Btn_MainMenuShop");
		Assert.Equal("x 10000", Text("Text_BrainsCount"));
		Assert.Equal("lv 1", Text("Text_FreezeSkillLevel"));

		// The first level of each costs 1500 + 2000 + 2500 + 2500 = 8500, which leaves 10000 -
		// 8500 = 1500.
		string printed = Do("click Btn_BuySkillFreeze", "click Btn_BuySkillBomb", "click Btn_BuyMaxHp", "click Btn_BuyEnergyRegen");
		Assert.Equal(4, printed.Split("sound: Buy").Length - 1);
		Assert.Equal("x 1500", Text("Text_BrainsCount"));
		Assert.Equal("1500", Saved("prefsBrains"));
		Assert.Equal("lv 2", Text("Text_FreezeSkillLevel"));
		// The preference holds the upgraded value, not the level.
		Assert.Equal("2", Saved("prefsFreezeDuration"));
		Assert.Equal("lv 2", Text("Text_BombSkillLevel"));
		Assert.Equal("lv 2", Text("Text_MaxHpLevel"));
		Assert.Equal("lv 2", Text("Text_EnergyRegenLevel"));
		Assert.Equal("You have upgraded Energy Regen.", Text("Text_Notification"));
		// The notification shows the last purchase and plays the ShowIn state.
		Assert.Equal("ShowIn", Find<Animator>("Panel_Notification").state);

		// Heal costs 2000: not enough brains, nothing changes.
		Assert.DoesNotContain("sound: Buy", Do("click Btn_BuySkillHeal"));
		Assert.Equal("lv 1", Text("Text_HealSkillLevel"));
		Assert.Equal("x 1500", Text("Text_BrainsCount"));

		// The menu's music plays on from where it was.
		Assert.DoesNotContain("sound: MainMenuBgMusic", Do("click Btn_MainMenu"));
		Assert.Equal("MainMenu_Scene", Application.loadedLevelName);
		Assert.True(Find<AudioSource>("MainMenuBgMusic").isPlaying);
	}

	[Theory]
	[InlineData("Btn_BuySkillFreeze", "Text_FreezeSkillLevel", "prefsFreezeDuration 5.5", 1500)]
	[InlineData("Btn_BuySkillHeal", "Text_HealSkillLevel", "prefsHealAmount 9", 2000)]
	[InlineData("Btn_BuySkillBomb", "Text_BombSkillLevel", "prefsBombDamage 9", 2000)]
	[InlineData("Btn_BuyMaxHp", "Text_MaxHpLevel", "prefsMaxHp 9", 2500)]
	[InlineData("Btn_BuyEnergyRegen", "Text_EnergyRegenLevel", "prefsEnergyRegenPerSeconds 9", 2500)]
	public void EachUpgradeNeedsItsPriceAndStopsAtLevelTen(string button, string level, string saved, int price)
	{
		// With one brain short of the price, the first click changes nothing and the level stays
		// at 9.
		Start("prefsBrains " + (price - 1), saved);
		Do("click Btn_MainMenuShop", "click " + button);
		Assert.Equal("lv 9", Text(level));
		Do("click Btn_FreeBrains", "click " + button);
		Assert.Equal("lv 10", Text(level));
		// For freeze, 1499 + 100 - 1500 = 99; every price gives the same 99 left.
		Assert.Equal("x " + (100 - 1), Text("Text_BrainsCount"));
		// At level 10 the button is moved off to x 9999.
		Assert.Equal(9999, GameObject.Find(button).transform.position.x);

		// Still pressed at level 10 (a finger could reach it), it changes nothing.
		Start("prefsBrains 99999", saved.Split(' ')[0] + (price == 1500 ? " 6" : " 10"));
		Do("click Btn_MainMenuShop");
		Assert.Equal(9999, GameObject.Find(button).transform.position.x);
		Do("click " + button);
		Assert.Equal("lv 10", Text(level));
		Assert.Equal("x 99999", Text("Text_BrainsCount"));
	}

	[Fact]
	public void StoredValuesOfZeroOrBelowFallBackToLevelOne()
	{
		Start("prefsBrains -5", "prefsFreezeDuration 0", "prefsHealAmount -2", "prefsBombDamage 0", "prefsMaxHp -1", "prefsEnergyRegenPerSeconds 0");
		Do("click Btn_MainMenuShop");
		// A negative brain count is shown as 0.
		Assert.Equal("x 0", Text("Text_BrainsCount"));
		foreach(string level in new[] { "Text_FreezeSkillLevel", "Text_HealSkillLevel", "Text_BombSkillLevel", "Text_MaxHpLevel", "Text_EnergyRegenLevel" })
		{
			Assert.Equal("lv 1", Text(level));
		}
	}

	[Fact]
	public void FreeBrainsVideoAdds100AndRestoresTheSoundSetting()
	{
		Start("prefsBrains 50");
		Do("click Btn_MainMenuShop");
		string printed = Do("click Btn_FreeBrains");
		Assert.Contains("ad: rewarded video plays", printed);
		Assert.Equal("x 150", Text("Text_BrainsCount"));
		Assert.Equal("150", Saved("prefsBrains"));
		Assert.Equal("You have earned 100 brains!", Text("Text_Notification"));
		Assert.False(Shown("Panel_Loading"));
		// Muted while the video played, then back to the saved setting (none: sound on).
		Assert.Equal(1, AudioListener.volume);
	}
}
