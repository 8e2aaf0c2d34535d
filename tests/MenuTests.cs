using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuOpensWithBestScoreMusicAndSavedSound()
	{
		Start("prefsBestScore 120", "prefsHasSound N");
		Assert.Equal("Best: 120", Find<Text>("Text_BestScore").text);
		Assert.True(Find<AudioSource>("MainMenuBgMusic").isPlaying);
		Assert.Equal(0, AudioListener.volume);
		Assert.NotNull(GameObject.Find("Btn_MainMenuMusicOn"));
		Assert.Null(GameObject.Find("Btn_MainMenuMusicOff"));
	}
}
