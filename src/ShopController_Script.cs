/*
 * Runs the upgrade shop scene. Start reads saved stats from PlayerPrefs, derives levels from them,
 * finds UI objects by scene name and wires buttons to purchase handlers. Each purchase checks the
 * level cap of 10 and the brain price, raises and saves the stat, deducts brains, then reloads
 * stats and levels from PlayerPrefs before refreshing the label. A maxed upgrade has its button
 * moved off screen rather than disabled. AddBrains, the loading panel and notification methods are
 * public and reachable through the static instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Levels shown and capped here are derived from stored stat values, so PlayerPrefs is the single
/// source of truth between scenes.
/// </summary>
public class ShopController_Script : MonoBehaviour {

	private Button btn_freeze, btn_heal, btn_bomb, btn_hp, btn_energy;
	private Button btn_playGame, btn_mainMenu, btn_freeBrains;

	private Text text_brainCount, text_freeze, text_heal, text_bomb, text_hp, text_energy;
	private Text text_notification;

	/// <summary>
	/// A float because it grows in 0.5 steps from a default of 1.5, unlike the integer stats that
	/// grow by 1.
	/// </summary>
	private float freeze;
	private int brains, heal, bomb, hp, energy;

	/// <summary>
	/// Filled by InitializeSkillLevels; a level of 10 or more blocks further purchases and hides
	/// the button.
	/// </summary>
	private int lv_freeze, lv_heal, lv_bomb, lv_hp, lv_energy;
	/// <summary>
	/// These key strings address saved progress, so renaming one makes earlier saves unreadable to
	/// this script.
	/// </summary>
	private string playerPrefsBrains = "prefsBrains";
	private string playerPrefsMaxHp = "prefsMaxHp";
	private string playerPrefsEnergyRegenPerSeconds = "prefsEnergyRegenPerSeconds";
	private string playerPrefsBombDamage = "prefsBombDamage";
	private string playerPrefsFreezeDuration = "prefsFreezeDuration";
	private string playerPrefsHealAmount = "prefsHealAmount";
	private string playerPrefsBestScore = "prefsBestScore";

	private Image image_freeze, image_heal, image_bomb, image_hp, image_energy;

	private GameObject panel_loading;
	private GameObject panel_notification;
	private Animator anim_Notification;

	/// <summary>
	/// Assigned in Awake, so a later shop instance replaces an earlier one.
	/// </summary>
	public static ShopController_Script instance;

	void Awake()
	{
		// Awake runs before Start, so the instance is set before any initialization that might use
		// it.
		instance = this;
	}

	// Use this for initialization
	void Start () {

		// Set Time Scale to 1.
		Time.timeScale = 1f;

		// Order matters: levels are computed from stats, button hiding reads levels, and the
		// animator is read from the panel found by InitializeGameObjects.
		InitializeSkillsStats();
		InitializeSkillLevels();
		InitializeButtons();
		InitializeText();
		InitializeGameObjects();
		InitializeAnimators();

	}

	/// <summary>
	/// Writing zero makes InitializeSkillsStats fall back to defaults, since it only takes stored
	/// values above zero; the best score key is left untouched.
	/// </summary>
	void ResetAllPlayerPrefsValues()
	{
		PlayerPrefs.SetInt(playerPrefsBrains, 0);
		PlayerPrefs.SetFloat(playerPrefsFreezeDuration, 0f);
		PlayerPrefs.SetInt(playerPrefsHealAmount, 0);
		PlayerPrefs.SetInt(playerPrefsBombDamage, 0);
		PlayerPrefs.SetInt(playerPrefsMaxHp, 0);
		PlayerPrefs.SetInt(playerPrefsEnergyRegenPerSeconds, 0);
	}


	/// <summary>
	/// Each name must match an active scene object; GameObject.Find returns null otherwise and
	/// GetComponent then throws.
	/// </summary>
	void InitializeButtons()
	{
		btn_freeze 	= GameObject.Find("Btn_BuySkillFreeze").GetComponent<Button>();
		btn_heal 	= GameObject.Find("Btn_BuySkillHeal").GetComponent<Button>();
		btn_bomb 	= GameObject.Find("Btn_BuySkillBomb").GetComponent<Button>();
		btn_hp 		= GameObject.Find("Btn_BuyMaxHp").GetComponent<Button>();
		btn_energy 	= GameObject.Find("Btn_BuyEnergyRegen").GetComponent<Button>();

		btn_playGame = GameObject.Find("Btn_PlayGame").GetComponent<Button>();
		btn_mainMenu = GameObject.Find("Btn_MainMenu").GetComponent<Button>();
		btn_freeBrains = GameObject.Find("Btn_FreeBrains").GetComponent<Button>();



		// Moving the button far off screen hides a maxed upgrade while keeping it active.
		if(lv_freeze >= 10){

			btn_freeze.transform.position = new Vector2(9999, 9999);
		}
		if(lv_heal >= 10){
			
			btn_heal.transform.position = new Vector2(9999, 9999);
		}
		if(lv_bomb >= 10){
			
			btn_bomb.transform.position = new Vector2(9999, 9999);
		}
		if(lv_hp >= 10){
			
			btn_hp.transform.position = new Vector2(9999, 9999);

		}
		if(lv_energy >= 10){
			
			btn_energy.transform.position = new Vector2(9999, 9999);

		}





		// Clearing runtime listeners first keeps a repeated call from making one click buy twice.
		btn_freeze.onClick.RemoveAllListeners();
		btn_heal.onClick.RemoveAllListeners();
		btn_bomb.onClick.RemoveAllListeners();
		btn_hp.onClick.RemoveAllListeners();
		btn_energy.onClick.RemoveAllListeners();

		btn_playGame.onClick.RemoveAllListeners();
		btn_mainMenu.onClick.RemoveAllListeners();
		btn_freeBrains.onClick.RemoveAllListeners();


		btn_freeze.onClick.AddListener( delegate{ UpgradeFreeze(); } );
		btn_heal.onClick.AddListener( delegate{ UpgradeHeal(); } );
		btn_bomb.onClick.AddListener( delegate{ UpgradeBomb(); } );
		btn_hp.onClick.AddListener( delegate{ UpgradeMaxHp(); } );
		btn_energy.onClick.AddListener( delegate{ UpgradeEnergyRegen(); } );

		btn_playGame.onClick.AddListener( delegate{ PlayGame(); } );
		btn_mainMenu.onClick.AddListener( delegate{ GoToMainMenu(); } );
		btn_freeBrains.onClick.AddListener( delegate{ PlayVideoAdsForBrains(); } );

		// The play button starts hidden.
		btn_playGame.gameObject.SetActive(false);
	}




	// For Initializing skills stats at first time of the scene.
	void InitializeSkillsStats()
	{
		// Defaults apply whenever a key is missing or holds zero or less, because GetInt and
		// GetFloat return 0 for missing keys and only positive values replace them.
		bomb 	= 1;
		freeze 	= 1.5f;
		heal 	= 1;
		energy 	= 1;
		hp 		= 1;
		brains 	= 0;

		if(PlayerPrefs.GetInt(playerPrefsBombDamage) > 0){
			
			bomb = PlayerPrefs.GetInt(playerPrefsBombDamage);

		}

		if(PlayerPrefs.GetFloat(playerPrefsFreezeDuration) > 0f){
			
			freeze = PlayerPrefs.GetFloat(playerPrefsFreezeDuration);
		}

		if(PlayerPrefs.GetInt(playerPrefsHealAmount) > 0){

			heal = PlayerPrefs.GetInt(playerPrefsHealAmount);
		}

		if(PlayerPrefs.GetInt(playerPrefsEnergyRegenPerSeconds) > 0){

			energy = PlayerPrefs.GetInt(playerPrefsEnergyRegenPerSeconds);
		}

		if(PlayerPrefs.GetInt(playerPrefsMaxHp) > 0){

			hp = PlayerPrefs.GetInt(playerPrefsMaxHp);
		}

		if(PlayerPrefs.GetInt(playerPrefsBrains) > 0){

			brains = PlayerPrefs.GetInt(playerPrefsBrains);

		}
	}


	// For Initializing skills levels.
	void InitializeSkillLevels()
	{
		// Freeze level counts half-second steps above 1.0: the default 1.5 gives (0.5 / 0.5) = 1,
		// and 6.0 gives level 10; the other levels equal their stats, so all start at 1.
		lv_freeze 	= Mathf.RoundToInt( (freeze - 1) / 0.5f );
		lv_bomb 	= bomb;
		lv_heal 	= heal;
		lv_energy 	= energy;
		lv_hp 		= hp;
	}


	// For Initializing text for skill levels and brain count.
	void InitializeText()
	{
		text_brainCount = GameObject.Find("Text_BrainsCount").GetComponent<Text>();
		text_freeze 	= GameObject.Find("Text_FreezeSkillLevel").GetComponent<Text>();
		text_heal 		= GameObject.Find("Text_HealSkillLevel").GetComponent<Text>();
		text_bomb 		= GameObject.Find("Text_BombSkillLevel").GetComponent<Text>();
		text_hp 		= GameObject.Find("Text_MaxHpLevel").GetComponent<Text>();
		text_energy 	= GameObject.Find("Text_EnergyRegenLevel").GetComponent<Text>();
		text_notification 	= GameObject.Find("Text_Notification").GetComponent<Text>();


		// Labels are set once here; purchase methods update only the label they change.
		text_brainCount.text 	= "x " + brains;
		text_freeze.text 		= "lv " + lv_freeze;
		text_heal.text 			= "lv " + lv_heal;
		text_bomb.text 			= "lv " + lv_bomb;
		text_hp.text 			= "lv " + lv_hp;
		text_energy.text 		= "lv " + lv_energy;
	}


	// For Initializing game objects.
	void InitializeGameObjects()
	{
		// GameObject.Find only finds active objects, so the panel must be active when the scene
		// loads and is deactivated right after.
		panel_loading = GameObject.Find("Panel_Loading");
		panel_loading.SetActive(false);

		panel_notification = GameObject.Find("Panel_Notification");
	}


	// For initializing animators
	void InitializeAnimators()
	{
		// Relies on panel_notification having been found by InitializeGameObjects first.
		anim_Notification = panel_notification.GetComponent<Animator>();
	}


	// Play Video Ads for free brains.
	public void PlayVideoAdsForBrains()
	{
		// Only starts the ad load; no brains are granted in this method.
		AdsController_Script.instance.LoadVideoAds();
	}


	// For showing the loading panel
	public void ShowLoadingPanel()
	{
		panel_loading.SetActive(true);
	}


	// For hiding the loading panel
	public void HideLoadingPanel()
	{
		panel_loading.SetActive(false);
	}


	// For showing a notification.
	public void ShowNotification(string notification)
	{
		text_notification.text = notification;

		// Earlier coroutines are not stopped, so each one still plays ShowOut two seconds after
		// its own call, even if a newer message appeared since.
		StartCoroutine( ShowNotificationPanel() );
	}

	// For showing notification panel.
	private IEnumerator ShowNotificationPanel()
	{

		anim_Notification.Play("ShowIn");
		yield return new WaitForSeconds(2f);
		anim_Notification.Play("ShowOut");

	}


	// For adding brains. Add the brains after the video has been watched.
	public void AddBrains()
	{
		// Each call grants 100 brains and saves the total at once.
		brains += 100;
		PlayerPrefs.SetInt(playerPrefsBrains, brains);

		text_brainCount.text = "x " + brains;
	}


	// For reducing brains after buying an upgrade.
	void ReduceBrains(int brainsToReduce)
	{
		// No balance check here; every upgrade method checks brains against its price before
		// calling.
		brains -= brainsToReduce;
		PlayerPrefs.SetInt(playerPrefsBrains, brains);

		text_brainCount.text = "x " + brains;
	}

	/// <summary>
	/// Costs 1500 brains and adds 0.5 to freeze. With 2000 brains at freeze 2.5 (level 3), freeze
	/// becomes 3.0, brains 500 and level 4.
	/// </summary>
	public void UpgradeFreeze()
	{
		if(lv_freeze < 10)
		{
			if(brains >= 1500)
			{
				freeze += 0.5f;

				PlayerPrefs.SetFloat(playerPrefsFreezeDuration, freeze);

				// Reduce brains
				ReduceBrains(1500);

				// Show notification.
				ShowNotification("You have upgraded Freeze skill.");

				// Play sound
				AudioController_Script.instance.PlaySound("Buy");


				// Reloading from PlayerPrefs rereads the value just saved and recomputes every
				// level, so the label shows the stored state.
				InitializeSkillsStats();
				InitializeSkillLevels();

				text_freeze.text = "lv " + lv_freeze;

				// Hides the button as soon as this purchase reaches the cap.
				if(lv_freeze >= 10){

					btn_freeze.transform.position = new Vector2(9999, 9999);
				}

			}

		}

	}

	/// <summary>
	/// Costs 2000 brains; heal rises by 1, and since the level equals heal, so does the level.
	/// </summary>
	public void UpgradeHeal()
	{
		if(lv_heal < 10)
		{
			if(brains >= 2000)
			{
				heal++;

				PlayerPrefs.SetInt(playerPrefsHealAmount, heal);

				// Reduce brains
				ReduceBrains(2000);

				// Show notification.
				ShowNotification("You have upgraded Heal skill.");

				// Play sound
				AudioController_Script.instance.PlaySound("Buy");

				InitializeSkillsStats();
				InitializeSkillLevels();

				text_heal.text = "lv " + lv_heal;

				if(lv_heal >= 10){
					
					btn_heal.transform.position = new Vector2(9999, 9999);
				}
			}
		}

	}

	/// <summary>
	/// Costs 2000 brains; bomb damage and its level rise together by 1.
	/// </summary>
	public void UpgradeBomb()
	{
		if(lv_bomb < 10)
		{
			if(brains >= 2000)
			{
				bomb++;

				PlayerPrefs.SetInt(playerPrefsBombDamage, bomb);

				// Reduce brains
				ReduceBrains(2000);

				// Show notification.
				ShowNotification("You have upgraded Bomb skill.");

				// Play sound
				AudioController_Script.instance.PlaySound("Buy");

				InitializeSkillsStats();
				InitializeSkillLevels();

				text_bomb.text = "lv " + lv_bomb;

				if(lv_bomb >= 10){
					
					btn_bomb.transform.position = new Vector2(9999, 9999);
				}
			}
		}
	}

	/// <summary>
	/// Costs 2500 brains; max hp and its level rise together by 1.
	/// </summary>
	public void UpgradeMaxHp()
	{
		if(lv_hp < 10)
		{
			if(brains >= 2500)
			{
				hp++;

				PlayerPrefs.SetInt(playerPrefsMaxHp, hp);

				// Reduce brains
				ReduceBrains(2500);

				// Show notification.
				ShowNotification("You have upgraded Max Hp.");

				// Play sound
				AudioController_Script.instance.PlaySound("Buy");

				InitializeSkillsStats();
				InitializeSkillLevels();

				text_hp.text = "lv " + lv_hp;

				if(lv_hp >= 10){
					
					btn_hp.transform.position = new Vector2(9999, 9999);
				}
			}
		}

	}

	/// <summary>
	/// Costs 2500 brains; energy regen and its level rise together by 1.
	/// </summary>
	public void UpgradeEnergyRegen()
	{
		if(lv_energy < 10)
		{
			if(brains >= 2500)
			{
				energy++;

				PlayerPrefs.SetInt(playerPrefsEnergyRegenPerSeconds, energy);

				// Reduce brains
				ReduceBrains(2500);

				// Show notification.
				ShowNotification("You have upgraded Energy Regen.");

				// Play sound
				AudioController_Script.instance.PlaySound("Buy");

				InitializeSkillsStats();
				InitializeSkillLevels();

				text_energy.text = "lv " + lv_energy;

				if(lv_energy >= 10){
					
					btn_energy.transform.position = new Vector2(9999, 9999);
				}
			}
		}
	}


	// To play the game.
	public void PlayGame()
	{
		// Loads by scene name, so the name must match a scene included in the build.
		Application.LoadLevel("Level_Scene");
	}

	// Go back to main menu.
	public void GoToMainMenu()
	{
		Application.LoadLevel("MainMenu_Scene");
	}

}
