/*
 * Runs the main menu scene. Awake publishes the static instance, reads the saved sound setting and
 * tells the audio controller that the menu scene is active. Start then finds the menu's UI by
 * object name, wires each button to a handler, and applies the sound setting. The steps in Start
 * must run in the order written, because later steps use objects found by earlier ones. Button
 * handlers either load another scene or call other controllers' instances. ShowNotification and
 * the loading-panel methods only work once Start has run.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenuController_Script : MonoBehaviour
{
	/// <summary>
	/// Each Awake overwrites this with the newest controller, and nothing ever clears it.
	/// </summary>
	public static MainMenuController_Script instance = null;
	private GameObject panel_loading;
	private GameObject panel_notification;

	private Animator anim_Notification;

	// buttons MainMenu
	private Button btn_MainMenuPlay;
	private Button btn_MainMenuQuit;
	private Button btn_MainMenuLeaderboards;
	private Button btn_MainMenuMusicOn;
	private Button btn_MainMenuMusicOff;
	private Button btn_MainMenuFacebook;
	private Button btn_MainMenuShop;

	/// <summary>
	/// Read in Awake. It holds "Y", "N", or an empty string when the setting was never saved;
	/// CheckMusicOnOff acts on it in Start.
	/// </summary>
	string hasSound;

	// text best score
	private Text text_bestScore;
	private Text text_notification;

	// playerPrefs
	private string playerPrefsBrains = "prefsBrains";
	private string playerPrefsMaxHp = "prefsMaxHp";
	private string playerPrefsEnergyRegenPerSeconds = "prefsEnergyRegenPerSeconds";
	private string playerPrefsBombDamage = "prefsBombDamage";
	private string playerPrefsFreezeDuration = "prefsFreezeDuration";
	private string playerPrefsHealAmount = "prefsHealAmount";
	private string playerPrefsBestScore = "prefsBestScore";
	private string playerPrefsHasSound = "prefsHasSound";
		
	private void Awake()
	{
		instance = this;

		hasSound = PlayerPrefs.GetString(playerPrefsHasSound);

		AudioController_Script.instance.SceneHasChanged("MainMenu_Scene");

	}

	void Start()
	{
		// WaitForSeconds runs on scaled time, so a timeScale of 0 left over from elsewhere would
		// stall ShowNotificationPanel.
		Time.timeScale = 1.0f;

		InitializeButtons();

		InitializeText();

		InitializeGameObjects();

		// This reads panel_notification, so it must follow InitializeGameObjects.
		InitializeAnimators();

		// This toggles the buttons, so it must follow InitializeButtons.
		CheckMusicOnOff();

	}

	private void InitializeGameObjects()
	{

		panel_notification = GameObject.Find("Panel_Notification");

		// GameObject.Find only finds active objects, so the panel is found and stored before it is
		// deactivated; once hidden, it can only be reached through this field.
		panel_loading = GameObject.Find("Panel_Loading");
		panel_loading.SetActive(false);

	}

	private void InitializeText()
	{

		text_bestScore = GameObject.Find("Text_BestScore").GetComponent<Text>();
		// GetInt returns 0 when no score has been saved, which shows "Best: 0".
		text_bestScore.text = "Best: " + PlayerPrefs.GetInt(playerPrefsBestScore).ToString();

		text_notification = GameObject.Find("Text_Notification").GetComponent<Text>();

	}

	private void InitializeButtons()
	{
		btn_MainMenuPlay = GameObject.Find("Btn_MainMenuPlay").GetComponent<Button>();
		btn_MainMenuQuit = GameObject.Find("Btn_MainMenuQuit").GetComponent<Button>();
		btn_MainMenuLeaderboards = GameObject.Find("Btn_MainMenuLeaderboards").GetComponent<Button>();
		btn_MainMenuMusicOn = GameObject.Find("Btn_MainMenuMusicOn").GetComponent<Button>();
		btn_MainMenuMusicOff = GameObject.Find("Btn_MainMenuMusicOff").GetComponent<Button>();
		btn_MainMenuFacebook = GameObject.Find("Btn_MainMenuFacebook").GetComponent<Button>();
		btn_MainMenuShop = GameObject.Find("Btn_MainMenuShop").GetComponent<Button>();

		// Removing listeners added from script stops a second run of this method from stacking
		// duplicate handlers.
		btn_MainMenuPlay.onClick.RemoveAllListeners();
		btn_MainMenuQuit.onClick.RemoveAllListeners();
		btn_MainMenuLeaderboards.onClick.RemoveAllListeners();
		btn_MainMenuMusicOn.onClick.RemoveAllListeners();
		btn_MainMenuMusicOff.onClick.RemoveAllListeners();
		btn_MainMenuFacebook.onClick.RemoveAllListeners();
		btn_MainMenuShop.onClick.RemoveAllListeners();

		btn_MainMenuPlay.onClick.AddListener(() =>
			{
				PlayGame();
			}
		);

		btn_MainMenuQuit.onClick.AddListener(() =>
			{
				QuitGame();
			}
		);

		btn_MainMenuLeaderboards.onClick.AddListener(() =>
			{
				ShowLeaderboards();
			}
		);

		btn_MainMenuMusicOn.onClick.AddListener(() =>
			{
				MusicOn();
			}
		);
			
		btn_MainMenuMusicOff.onClick.AddListener(() =>
			{
				MusicOff();
			}
		);

		btn_MainMenuFacebook.onClick.AddListener(() =>
			{
				FacebookInvite();
			}
		);

		btn_MainMenuShop.onClick.AddListener(() =>
			{
				ShowSkillShop();
			}
		);

	}
		
	private void InitializeAnimators()
	{
		anim_Notification = panel_notification.GetComponent<Animator>();
	}
		
	/// <summary>
	/// The text changes at once; the panel slides in and slides out two seconds later.
	/// </summary>
	public void ShowNotification(string notification)
	{

		text_notification.text = notification;

		StartCoroutine(ShowNotificationPanel());

	}

	private IEnumerator ShowNotificationPanel()
	{
		anim_Notification.Play("ShowIn");

		// These are scaled seconds, so they depend on timeScale being 1 as set in Start.
		yield return new WaitForSeconds(2.0f);

		anim_Notification.Play("ShowOut");
	}
		
	public void ShowLoadingPanel()
	{
		panel_loading.SetActive(true);
	}

	public void HideLoadingPanel()
	{
		panel_loading.SetActive(false);
	}

	private void CheckMusicOnOff()
	{
		// An empty string means the setting was never saved, so a first launch defaults to sound
		// on.
		if(hasSound == string.Empty || hasSound == "Y")
		{
			MusicOn();
		}
		else
		{
			MusicOff();
		}
	}
	
	public void PlayGame()
	{
		Application.LoadLevel("HowToPlay_Scene");
	}

	public void ShowSkillShop()
	{
		Application.LoadLevel("Shop_Scene");
	}

	public void QuitGame()
	{
		Application.Quit();
	}

	private IEnumerator WaitBeforeQuit()
	{
		
		AdsController_Script.instance.ShowInterstitialAdTrigger();
		
		yield return new WaitForSeconds(1.0f);
		Application.Quit();
	}
	
	public void ShowLeaderboards()
	{
		LeaderboardsControllerScript.instance.LogInAndUpdateLeaderboardsData(shouldShowUI: true);
	}

	public void FacebookInvite()
	{
		FacebookController_Script.instance.InviteOnFacebook();
	}

	/// <summary>
	/// Only the button for the opposite action stays visible, so the visible button always switches
	/// the state.
	/// </summary>
	public void MusicOn()
	{
		btn_MainMenuMusicOn.gameObject.SetActive(false);
		btn_MainMenuMusicOff.gameObject.SetActive(true);
		// The setting is saved for the next Awake, and AudioListener.volume mutes or unmutes all
		// audio globally.
		PlayerPrefs.SetString(playerPrefsHasSound, "Y");
		AudioListener.volume = 1;
	}

	public void MusicOff()
	{
		btn_MainMenuMusicOn.gameObject.SetActive(true);
		btn_MainMenuMusicOff.gameObject.SetActive(false);
		PlayerPrefs.SetString(playerPrefsHasSound, "N");
		AudioListener.volume = 0;
	}

}
