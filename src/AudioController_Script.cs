/*
 * Keeps one persistent audio controller that owns a serialized array of AudioSources. Each source
 * is reached through a fixed sound name. Awake keeps the first controller and starts main-menu
 * music. SceneHasChanged swaps the background track when scenes change. PlaySound maps names to
 * array slots, and StopAllSounds silences every slot.
 */
using UnityEngine;

public class AudioController_Script : MonoBehaviour
{
	[SerializeField]
	private AudioSource[] audioSourceArr;

	public static AudioController_Script instance;

	private string currentScene;

	private void Awake ()
	{
		CreateInstance();
		if(instance == this)
		{
			PlayStartingMusic();
		}
	}

	private void CreateInstance()
	{
		if(instance == null)
		{
			instance = this;
			DontDestroyOnLoad (gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}

	public void SceneHasChanged( string sceneName )
	{
		// Example: going from MainMenu_Scene to Level_Scene stops everything, plays slot 1 and
		// records Level_Scene. Any scene name other than these two changes nothing.
		if(currentScene != sceneName)
		{
			if(sceneName == "MainMenu_Scene")
			{
				instance.StopAllSounds();
				instance.PlaySound("MainMenuBgMusic");

				currentScene = "MainMenu_Scene";
			}
			else if (sceneName == "Level_Scene")
			{
				instance.StopAllSounds();
				instance.PlaySound("LevelBgMusic");

				currentScene = "Level_Scene";
			}
		}
		else
		{
			if(currentScene == sceneName)
			{
				// A repeated Level_Scene restarts its music from the beginning. A repeated
				// MainMenu_Scene leaves the current track playing.
				if(sceneName == "Level_Scene")
				{
					instance.StopAllSounds();
					instance.PlaySound("LevelBgMusic");
					
					currentScene = "Level_Scene";
				}
			}
		}
	}

	private void PlayStartingMusic()
	{
		// Runs in Awake for the kept controller only, so a duplicate leaves the current track playing.
		instance.StopAllSounds();
		instance.PlaySound("MainMenuBgMusic");
	}

	public void PlaySound( string type ) 
	{
		// Each case needs the array to hold at least eleven sources in this exact order. An
		// unmatched name plays nothing.
		switch(type)
		{
			case "MainMenuBgMusic":
				audioSourceArr[0].Play();
				break;
			case "LevelBgMusic":
				audioSourceArr[1].Play();
				break;
			case "ZombieKilled":
				audioSourceArr[2].Play();
				break;
			case "ZombieBossEntrance":
				audioSourceArr[3].Play();
				break;
			case "GameOver":
				audioSourceArr[4].Play();
				break;
			case "Explosion":
				audioSourceArr[5].Play();
				break;
			case "Freeze":
				audioSourceArr[6].Play();
				break;
			case "Heal":
				audioSourceArr[7].Play();
				break;
			case "Buy":
				audioSourceArr[8].Play();
				break;
			case "SkillFail":
				audioSourceArr[9].Play();
				break;
			case "ZombieHit":
				audioSourceArr[10].Play();
				break;
		}
	}

	public void StopAllSounds()
	{
		// This also cuts off any sound effects still playing, not just the music.
		for(int i = 0; i < audioSourceArr.Length; i++)
		{
			audioSourceArr[i].Stop();
		}
	}
}
