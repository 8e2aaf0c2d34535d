/*
 * Drives whole level runs through the shared test host: waits advance the game clock, taps hit a
 * zombie at its position, and asserts read the HUD texts, the saved preferences and the lines the
 * host prints for sounds, ads and vibration. The fixed random seed set on each restart makes the
 * spawns repeat, so one zombie is always there after 1.5 s.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void ZombiesWalkFromTheEdgesATapKillsOneAndHumansReachingTheBrainPay()
	{
		StartLevel();
		Assert.Empty(Living());
		Do("wait 1.5");
		GameObject zombie = Living().Single();
		Vector2 edge = zombie.transform.position;
		// A zombie spawns either on a side edge, where x is 5 or -5, or on the bottom edge, where
		// y is -4.
		Assert.True(System.Math.Abs(edge.x) == 5 || edge.y == -4);
		Do("wait 0.5");
		// A basic zombie walks 1.1 a second toward the brain at (0, 0).
		Assert.Equal(0.55f, FromBrain(edge) - FromBrain(zombie.transform.position), 2);

		Assert.Contains("sound: ZombieKilled", Tap(zombie));
		Assert.Equal("Score: 5", Text("Text_Score"));
		Assert.Equal("x 1", Text("Text_Brains"));
		// Child 0 is the blood effect, and it is shown on the kill, which drops the zombie from
		// Living().
		Assert.True(zombie.transform.GetChild(0).gameObject.activeSelf);
		Do("wait 1.5");
		Assert.False(zombie.activeSelf);

		// Each kill gives 5 score and 1 brain; a human at the brain 5 and 5, so 5 * brains - score = 20 per human.
		Defend(15, () => 5 * Brains() - Score() > 0);
		// A difference of exactly 20 means one human reached the brain; for example, 3 kills and 1
		// human give score 15 + 5 = 20 and brains 3 + 5 = 8, so 5 * 8 - 20 = 20.
		Assert.Equal(20, 5 * Brains() - Score());
		Assert.Empty(GameObject.FindGameObjectsWithTag("Human"));
	}

	[Fact]
	public void ZombiesAtTheBrainCostHpAndAtZeroTheRunEnds()
	{
		// A saved best of 3 is below the kill's 5, so the run overwrites it; max hp 2 starts the
		// bar at 2/2.
		StartLevel("prefsMaxHp 2", "prefsBestScore 3", "prefsBrains 7");
		Do("wait 1.5");
		// Only the first zombie is killed, so later zombies walk on to the brain.
		Tap(Living().Single());
		// Until returns the output of the frame in which hp changed, which is where the vibration
		// is printed.
		string printed = Until(() => Text("HpAmt") != "2/2");
		Assert.Equal("1/2", Text("HpAmt"));
		Assert.Equal(1, Find<UnityEngine.UI.Slider>("Player_HpBar").value);
		Assert.Contains("vibrate", printed);
		// The brain flashes red on a hit and is white again within 0.1 s.
		Assert.Equal(new Color(1, 0, 0), Find<SpriteRenderer>("Brain").color);
		Do("wait 0.1");
		Assert.Equal(new Color(1, 1, 1), Find<SpriteRenderer>("Brain").color);

		Until(() => Text("HpAmt") != "1/2");
		Assert.Equal("0/2", Text("HpAmt"));
		// Humans reaching the brain meanwhile may have added to the kill's 5.
		Assert.Equal(Score().ToString(), Saved("prefsBestScore"));
		// The brains earned in the run are not written when hp reaches zero, so the saved count
		// stays at its starting value.
		Assert.Equal("7", Saved("prefsBrains"));
		// At hp zero the panel is not shown yet; it appears within the next 1.5 s.
		Assert.False(Shown("Panel_GameOver"));
		Vector3[] standing = Standing();

		printed = Do("wait 1.5");
		Assert.Contains("sound: GameOver", printed);
		Assert.Contains("ad: interstitial", printed);
		Assert.True(Shown("Panel_GameOver"));
		Assert.Equal("Score: " + Score(), Text("Text_GameOverScore"));
		Do("wait 3");
		// After game over the zombies stay where they stood, and a tap no longer kills them.
		Assert.Equal(standing, Standing());
		Assert.DoesNotContain("ZombieKilled", Tap(Living().First()));
	}

	[Fact]
	public void TappingAHumanEndsTheRun()
	{
		StartLevel();
		// Zombies are tapped away until the first human walks in, within 12 s at most.
		Defend(12, () => GameObject.FindGameObjectsWithTag("Human").Length > 0);
		GameObject human = GameObject.FindGameObjectsWithTag("Human").Single();
		Do("click Btn_Freeze");
		Assert.Contains("vibrate", Tap(human));
		// The dialog is placed on the tapped human.
		Assert.Equal(human.transform.position, GameObject.Find("HumanDialog").transform.position);
		Vector3 standing = human.transform.position;
		Assert.Contains("sound: GameOver", Do("wait 1.5"));
		Assert.True(Shown("Panel_GameOver"));
		Assert.Equal(standing, human.transform.position);
		// The freeze ending behind the panel does not start spawning again.
		int zombies = Living().Length;
		Do("wait 3");
		Assert.Equal(zombies, Living().Length);
	}

	[Fact]
	public void PauseStopsTimeResumeShowsTheAdAndMainMenuSavesBrainsAndBest()
	{
		// 40 saved brains plus one kill make 41, and the kill's 5 beats the saved best of 3.
		StartLevel("prefsBrains 40", "prefsBestScore 3");
		Do("wait 1.5");
		Tap(Living().Single());
		Do("wait 2", "click Btn_Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("Panel_Pause"));
		Vector3[] standing = Standing();
		// Time stands still while paused: no ad is shown and no zombie moves.
		Assert.DoesNotContain("ad:", Do("wait 3"));
		Assert.Equal(standing, Standing());

		Do("click Btn_PauseResume");
		Assert.False(Shown("Panel_Pause"));
		Assert.Equal(1, Time.timeScale);
		// The interstitial ad is shown within 0.5 s of resuming.
		Assert.Contains("ad: interstitial", Do("wait 0.5"));
		Assert.NotEqual(standing[0], Living()[0].transform.position);

		Do("click Btn_Pause", "click Btn_PauseMainMenu");
		Assert.Equal("MainMenu_Scene", Application.loadedLevelName);
		Assert.Equal("41", Saved("prefsBrains"));
		Assert.Equal("Best: 5", Text("Text_BestScore"));
	}

	[Fact]
	public void RestartFromGameOverSavesBrainsAndReloadsTheLevel()
	{
		StartLevel("prefsBrains 40");
		Do("wait 1.5");
		Tap(Living().Single());
		// With no more taps, a zombie reaches the brain at 1 hp and the run ends within 8 s.
		Do("wait 8");
		Assert.True(Shown("Panel_GameOver"));
		int brains = Brains();
		Assert.True(brains > 40);
		Assert.Contains("sound: LevelBgMusic", Do("click Btn_GameOverRestart"));
		// Restarting writes the run's brains to the preferences and carries them into the new run.
		Assert.Equal(brains.ToString(), Saved("prefsBrains"));
		Assert.True(Find<AudioSource>("LevelBgMusic").isPlaying);
		Assert.False(Find<AudioSource>("GameOver").isPlaying);
		Assert.False(Shown("Panel_GameOver"));
		Assert.Equal("Score: 0", Text("Text_Score"));
		Assert.Equal(brains, Brains());
		Assert.Empty(Living());
	}

	/// <summary>
	/// Straight-line distance from the brain at the origin.
	/// </summary>
	private static float FromBrain(Vector2 v)
	{
		return System.MathF.Sqrt(v.x * v.x + v.y * v.y);
	}
}
