/*
 * Checks the menu scenes on fresh runs that start from given saved preferences: the best score,
 * the sound setting and its buttons, the way through the how-to-play screen into the level, the
 * sign-in services and quitting. The outcomes are read from the loaded scene, the audio state, the
 * saved preferences and the lines the host prints.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuOpensWithBestScoreMusicAndSavedSound()
	{
		// A saved sound setting of "N" starts the menu muted, with only the music-on button shown.
		Start("prefsBestScore 120", "prefsHasSound N");
		Assert.Equal("MainMenu_Scene", Application.loadedLevelName);
		Assert.Equal("Best: 120", Text("Text_BestScore"));
		Assert.True(Find<AudioSource>("MainMenuBgMusic").isPlaying);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Shown("Btn_MainMenuMusicOn"));
		Assert.False(Shown("Btn_MainMenuMusicOff"));
	}

	[Fact]
	public void MusicOffAndOnSwapButtonsSetVolumeAndAreKeptForNextRun()
	{
		Start();
		Assert.Equal(1, AudioListener.volume);
		Do("click Btn_MainMenuMusicOff");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("N", Saved("prefsHasSound"));
		Assert.False(Shown("Btn_MainMenuMusicOff"));
		// A hidden button cannot be clicked, and the host prints this message instead.
		Assert.Contains("no active, enabled button", Do("click Btn_MainMenuMusicOff"));

		// Restart reuses the same preferences file, so the muted setting holds in the next run.
		Restart();
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Shown("Btn_MainMenuMusicOn"));
		Do("click Btn_MainMenuMusicOn");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("Y", Saved("prefsHasSound"));
		Assert.True(Shown("Btn_MainMenuMusicOff"));
	}

	[Fact]
	public void PlayGoesThroughHowToPlayIntoTheLevelWithItsMusic()
	{
		Start();
		Do("click Btn_MainMenuPlay");
		Assert.Equal("HowToPlay_Scene", Application.loadedLevelName);
		Assert.Contains("sound: LevelBgMusic", Do("click Btn_StartGame"));
		Assert.Equal("Level_Scene", Application.loadedLevelName);
		Assert.False(Find<AudioSource>("MainMenuBgMusic").isPlaying);
		Assert.Equal("Score: 0", Text("Text_Score"));
		Assert.Equal("1/1", Text("HpAmt"));
		// With no saved upgrades, the level starts at 1 hp and 300 energy.
		Assert.Equal("300/300", Text("EnergyAmt"));
	}

	[Fact]
	public void LeaderboardsSignInReportTheBestScoreAndShow()
	{
		Start("prefsBestScore 70");
		// The first press signs in and then reports the saved best score of 70.
		string printed = Do("click Btn_MainMenuLeaderboards");
		Assert.Contains("play games: signed in", printed);
		Assert.Contains("leaderboard LEADERBOARD_ID_PLACEHOLDER, best 70", printed);
		// The loading panel is hidden again once the service calls end.
		Assert.False(Shown("Panel_Loading"));
		// Signed in now: the second press goes straight to the board.
		Assert.DoesNotContain("signed in", Do("click Btn_MainMenuLeaderboards"));
	}

	[Fact]
	public void FacebookInviteSignsInThenSendsTheInvite()
	{
		Start();
		// Signing in with the listed permissions comes before the invite is sent.
		string printed = Do("click Btn_MainMenuFacebook");
		Assert.Contains("facebook: signed in with public_profile, email, user_friends", printed);
		Assert.Contains("facebook: app invite sent for https://fb.me/YOUR_APP_LINK_ID", printed);
		Assert.False(Shown("Panel_Loading"));
	}

	[Fact]
	public void QuitEndsTheProgram()
	{
		Start();
		// Host.Command returns true while the program runs and false once it has quit.
		Assert.True(Host.Command("show"));
		Assert.False(Host.Command("click Btn_MainMenuQuit"));
	}
}
