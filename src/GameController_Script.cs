/*
 * Runs one play session: it loads saved upgrades and brains, wires the scene's buttons, and keeps
 * score, brains, HP and energy in step with their text and sliders. Two self-restarting coroutines
 * spawn pooled zombies and humans at random screen edges, with more and harder spawns as boss
 * kills rise. Each frame, new touches are routed to the tapped human, zombie or boss. Energy
 * refills once a second and pays for the freeze, bomb and heal skills. The isGameOver flag stops
 * touch handling and skills, and the game-over and quit paths write brains and best score to
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameController_Script: MonoBehaviour
{
	private int score;
	private int bestScore;
	private int brains;
	private int hp;
	private int maxHp;
	private int energy;
	private int maxEnergy;
	private int killedZombies;
	private int killedZombiesBoss;

	private Text scoreText;
	private Text brainText;
	private Text hpText;
	private Text energyText;
	private Text gameOverScoreText;
	private Text text_notification;

	private Vector2 spawnPointTopLeft;
	private Vector2 spawnPointBtmLeft;
	private Vector2 spawnPointTopRight;
	private Vector2 spawnPointBtmRight;

	private Button btn_pause;
	private Button btn_freezeSkill;
	private Button btn_bombSkill;
	private Button btn_healSkill;
	private Button btn_pauseResume;
	private Button btn_pauseMainMenu;
	private Button btn_GameOverRestart;
	private Button btn_GameOverMainMenu;
	private Button btn_GameOverFacebook;

	private Slider hpSlider;
	private Slider energySlider;

	private GameObject panel_pause; 
	private GameObject panel_gameOver;
	private GameObject panel_notification; 
	private GameObject humanDialog;
	private GameObject livesPowerUp;
	private GameObject explosionEffect;

	private int healAmount; 
	private int energyRegenPerSeconds;
	private int bombSkillDmg;
	private int tapDmg;
	private float freezeSkillDuration;

	/// <summary>
	/// Side of the screen (1 to 3) used by the last spawn; it starts at 0, so the first spawn may
	/// pick any side.
	/// </summary>
	private int previousSpawnPoint;

	private Animator anim_Notification;

	private string playerPrefsBrains = "prefsBrains";
	private string playerPrefsMaxHp = "prefsMaxHp";
	private string playerPrefsEnergyRegenPerSeconds = "prefsEnergyRegenPerSeconds";
	private string playerPrefsBombDamage = "prefsBombDamage";
	private string playerPrefsFreezeDuration = "prefsFreezeDuration";
	private string playerPrefsHealAmount = "prefsHealAmount";
	private string playerPrefsBestScore = "prefsBestScore";

	/// <summary>
	/// Reached by the human, zombie and other scripts to report hits, score and deaths.
	/// </summary>
	public static GameController_Script instance = null;
	private float spawnTime;
	private bool isGameOver;
	private bool isVibrationEnabled;

	private void Awake()
	{
		// Set without a null check, so each load of the level scene points instance at that
		// scene's controller.
		instance = this;	
		AudioController_Script.instance.SceneHasChanged("Level_Scene");
	}

	/// <summary>
	/// Keeps the first controller alive across scene loads and destroys any later duplicate.
	/// </summary>
	private void CreateInstance()
	{
		if(instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}


	void Start()
	{	
		// Clears a timeScale of 0 that PauseGame leaves behind when the pause panel's main-menu
		// button loads another scene.
		Time.timeScale = 1;
		// Order matters: maxEnergy and maxHp must be set before InitializePlayerStats fills hp and
		// energy from them. The UI lookups must run before the sliders are updated, and they also
		// print brains and score.
		InitializeGameStats();
		InitializeSkillsStats();
		InitializePlayerStats();
		InitializeButtons();
		InitializeGameObjects();
		InitializeAnimators();
		StartSpawningEnemiesAndHumans();
	
		UpdateEnergySlider();
		UpdateHpSlider();
		StartCoroutine(AddEnergy());
	}

	private void InitializeGameStats()
	{
		tapDmg = 1;
		score = 0;
		// A missing key reads as 0, so the first run's best score is 0.
		bestScore = PlayerPrefs.GetInt(playerPrefsBestScore);
		maxEnergy = 300;
		killedZombies = 0;
		killedZombiesBoss = 0;
		spawnTime = 1.5f;
		isGameOver = false;
		isVibrationEnabled = true;

	}

	private void InitializeSkillsStats()
	{
		bombSkillDmg = 1;
		freezeSkillDuration = 1.5f;
		healAmount = 1;
		energyRegenPerSeconds = 1;
		maxHp = 1;
		// Each saved upgrade replaces its default only when it is above 0, so an unsaved key (read
		// as 0) keeps the default.
		if(PlayerPrefs.GetInt(playerPrefsBombDamage) > 0)
		{
			bombSkillDmg = PlayerPrefs.GetInt(playerPrefsBombDamage);
		}
		if(PlayerPrefs.GetFloat(playerPrefsFreezeDuration) > 0)
		{
			freezeSkillDuration = PlayerPrefs.GetFloat(playerPrefsFreezeDuration);
		}
		if(PlayerPrefs.GetInt(playerPrefsHealAmount) > 0)
		{
			healAmount = PlayerPrefs.GetInt(playerPrefsHealAmount);
		}
		if(PlayerPrefs.GetInt(playerPrefsEnergyRegenPerSeconds) > 0)
		{
			energyRegenPerSeconds = PlayerPrefs.GetInt(playerPrefsEnergyRegenPerSeconds);
		}
		if(PlayerPrefs.GetInt(playerPrefsMaxHp) > 0)
		{
			maxHp = PlayerPrefs.GetInt(playerPrefsMaxHp);
		}
	}

	private void InitializePlayerStats()
	{
		hp = maxHp;
		energy = maxEnergy;
		brains = 0;
		if(PlayerPrefs.GetInt(playerPrefsBrains) > 0)
		{
			brains = PlayerPrefs.GetInt(playerPrefsBrains);
		}
	}

	/// <summary>
	/// Each button's listeners are cleared before one is added, so every click runs its action
	/// once.
	/// </summary>
	private void InitializeButtons()
	{
		btn_pause 			= GameObject.Find("Btn_Pause").GetComponent<Button>();
		btn_pauseResume 	= GameObject.Find("Btn_PauseResume").GetComponent<Button>();
		btn_pauseMainMenu 	= GameObject.Find("Btn_PauseMainMenu").GetComponent<Button>();

		btn_pause.onClick.RemoveAllListeners();
		btn_pauseResume.onClick.RemoveAllListeners();
		btn_pauseMainMenu.onClick.RemoveAllListeners();

		btn_pause.onClick.AddListener(() => { PauseGame(); } );
		btn_pauseResume.onClick.AddListener(() => { ResumeGame(); } );
		btn_pauseMainMenu.onClick.AddListener(() => { QuitGame(); } );

		btn_GameOverRestart		=  GameObject.Find("Btn_GameOverRestart").GetComponent<Button>();
		btn_GameOverMainMenu 	=  GameObject.Find("Btn_GameOverMainMenu").GetComponent<Button>();
		btn_GameOverFacebook 	=  GameObject.Find("Btn_GameOverFacebook").GetComponent<Button>();

		btn_GameOverRestart.onClick.RemoveAllListeners();
		btn_GameOverMainMenu.onClick.RemoveAllListeners();
		btn_GameOverFacebook.onClick.RemoveAllListeners();

		btn_GameOverRestart.onClick.AddListener(() => { RestartGame(); } );
		btn_GameOverMainMenu.onClick.AddListener(() => { QuitGame(); } );
		btn_GameOverFacebook.onClick.AddListener(() => { FacebookInvite(); } );

		btn_freezeSkill 	= GameObject.Find("Btn_Freeze").GetComponent<Button>();
		btn_bombSkill 		= GameObject.Find("Btn_Bomb").GetComponent<Button>();
		btn_healSkill 		= GameObject.Find("Btn_Heal").GetComponent<Button>();

		btn_freezeSkill.onClick.RemoveAllListeners();
		btn_bombSkill.onClick.RemoveAllListeners();
		btn_healSkill.onClick.RemoveAllListeners();

		btn_freezeSkill.onClick.AddListener(() => { FreezeSkillEffect(); } );
		btn_bombSkill.onClick.AddListener(() => { BombSkillEffect(); } );
		btn_healSkill.onClick.AddListener(() => { HealSkillEffect(); } );

		// The Facebook button is hidden after wiring, so its listener is set but cannot be
		// clicked.
		btn_GameOverFacebook.gameObject.SetActive(false);

	}

	private void InitializeGameObjects()
	{

		// GameObject.Find only returns active objects, so the explosion and the panels must be
		// active in the scene when it starts; they are hidden right after lookup.
		explosionEffect	 	= GameObject.Find("Explosion");

		explosionEffect.SetActive(false);

		brainText		 	= GameObject.Find("Text_Brains").GetComponent<Text>();
		brainText.text 		= "x " + brains;

		scoreText 			= GameObject.Find("Text_Score").GetComponent<Text>();
		scoreText.text 		= "Score: " + score;

		hpSlider			= GameObject.Find("Player_HpBar").GetComponent<Slider>();
		hpSlider.maxValue	= maxHp;
		hpSlider.minValue	= 0;

		energySlider			= GameObject.Find("Player_EnergyBar").GetComponent<Slider>();
		energySlider.maxValue	= maxEnergy;
		energySlider.minValue	= 0;

		hpText	 			= GameObject.Find("HpAmt").GetComponent<Text>();
		gameOverScoreText	= GameObject.Find("Text_GameOverScore").GetComponent<Text>();

		energyText	 		= GameObject.Find("EnergyAmt").GetComponent<Text>();

		// Only the corner positions are kept; SpawnPointRandomizer picks points along the lines
		// between them.
		spawnPointTopLeft	= GameObject.Find("SpawnPointTopLeft").transform.position;
		spawnPointBtmLeft	= GameObject.Find("SpawnPointBtmLeft").transform.position;
		spawnPointTopRight	= GameObject.Find("SpawnPointTopRight").transform.position;
		spawnPointBtmRight	= GameObject.Find("SpawnPointBtmRight").transform.position;

		panel_pause	 		= GameObject.Find("Panel_Pause");
		panel_pause.SetActive(false);

		panel_gameOver	 	= GameObject.Find("Panel_GameOver");
		panel_gameOver.SetActive(false);

		panel_notification	= GameObject.Find("Panel_Notification");
		text_notification	= GameObject.Find("Text_Notification").GetComponent<Text>();
	}

	private void InitializeAnimators()
	{
		anim_Notification = panel_notification.GetComponent<Animator>();
	}

	public void ShowNotification(string notification)
	{
		text_notification.text  = notification;
		// Each call starts its own two-second show-in/show-out sequence, even if an earlier one is
		// still running.
		StartCoroutine(ShowNotificationPanel());
	}
	
	IEnumerator ShowNotificationPanel()
	{
		anim_Notification.Play("ShowIn");
		yield return new WaitForSeconds(2f);
		anim_Notification.Play("ShowOut");
	}

	void Update()
	{
		if(!isGameOver)
		{
			CheckForTouch();
		}
	}

	public void AddScore(int scoresToAdd)
	{
		score = score + scoresToAdd;
		scoreText.text = "Score: " + score;
	}

	public void AddBrain(int brainsToAdd)
	{
		brains = brains + brainsToAdd;
		brainText.text = "x " + brains;
	}

	/// <summary>
	/// Adds energyRegenPerSeconds once per second, clamped to maxEnergy. For example, 299 plus 5
	/// gives 300. It then starts itself again, so it runs for the life of this object, and
	/// WaitForSeconds stalls while timeScale is 0.
	/// </summary>
	IEnumerator AddEnergy()
	{
		yield return new WaitForSeconds(1f);
		if(energy < maxEnergy)
		{
			energy = energy + energyRegenPerSeconds;
			if(energy > maxEnergy)
			{
				energy = maxEnergy;
			}
			UpdateEnergySlider();
		}
		StartCoroutine(AddEnergy());
	}

	/// <summary>
	/// No lower clamp is needed because each skill checks its cost against energy before calling
	/// this.
	/// </summary>
	private void ReduceEnergy(int energyToReduce)
	{
		energy = energy - energyToReduce;
		UpdateEnergySlider();
	}

	private void UpdateEnergySlider()
	{
		energySlider.value = energy;
		energyText.text = energy + "/" + maxEnergy;
	}

	public void AddHp(int hpToAdd)
	{
		hp = hp + hpToAdd;
		if(hp > maxHp)
		{
			hp = maxHp;
		}
		UpdateHpSlider();
	}

	/// <summary>
	/// Each call removes exactly one HP and ends the game at 0 or below.
	/// </summary>
	public void ReduceHp()
	{
		hp = hp - 1;
		UpdateHpSlider();
		if(hp <= 0)
		{
			GameOver();
		}
	}

	private void UpdateHpSlider()
	{
		hpSlider.value = hp;
		hpText.text = hp + "/" + maxHp;
	}

	public void GameOver()
	{
		// Setting this first stops Update from handling touches and makes every skill button fail.
		isGameOver = true;
		// Best score is saved only when beaten: with a best of 120, a score of 95 is not saved.
		if(score > bestScore)
		{
			PlayerPrefs.SetInt(playerPrefsBestScore, score);
		}
		StopAllHumans();
		StopAllZombies();	
		StopSpawningEnemiesAndHumans();
		StartCoroutine(ShowGameOverPanel());
	}

	IEnumerator ShowGameOverPanel()
	{
		// The one-second delay lets the game-over moment play out before the panel, sounds and ad.
		// The panel copies the final "Score: N" text.
		yield return new WaitForSeconds(1f);
		AudioController_Script.instance.StopAllSounds();
		AudioController_Script.instance.PlaySound("GameOver");
		gameOverScoreText.text = scoreText.text;
		panel_gameOver.SetActive(true);
		AdsController_Script.instance.ShowInterstitialAdTrigger();
	}

	public void AddKilledZombies()
	{
		killedZombies = killedZombies + 1;
	}

	public void AddKilledZombiesBoss()
	{
		killedZombiesBoss = killedZombiesBoss + 1;
	}
	public void Vibrate()
	{
		if(isVibrationEnabled)
		{
			Handheld.Vibrate();
		}
	}

	public void FreezeSkillEffect()
	{
		// Costs 150 of the 300 maximum energy. The bomb costs 200 and the heal 250, so at most one
		// heal fits in a full bar.
		if(energy >= 150 && !isGameOver)
		{
			StartCoroutine(FreezeAllZombies());
			AudioController_Script.instance.PlaySound("Freeze");
			ReduceEnergy(150);
		}
		else
		{
			AudioController_Script.instance.PlaySound("SkillFail");
		}
	}

	public void BombSkillEffect()
	{

		if(energy >= 200 && !isGameOver)
		{
			// Enables the explosion object; nothing here turns it back off.
			explosionEffect.SetActive(true);
			BombAllZombies();
			AudioController_Script.instance.PlaySound("Explosion");
			ReduceEnergy(200);
		}
		else
		{
			AudioController_Script.instance.PlaySound("SkillFail");
		}
	}

	public void HealSkillEffect()
	{
		// The heal also fails at full HP, so no energy is spent on it.
		if(energy >= 250 && !isGameOver && hp < maxHp)
		{
			// AddHp clamps to maxHp: at hp 2 of 3 with healAmount 5, hp becomes 3.
			AddHp(healAmount);
			AudioController_Script.instance.PlaySound("Heal");
			ReduceEnergy(250);
		}
		else
		{
			AudioController_Script.instance.PlaySound("SkillFail");
		}
	}

	void CheckForTouch()
	{
		// Only touches in the Began phase count, so holding a finger down deals damage once. Each
		// touch hits at most the one collider that OverlapPoint returns at that world point.
		int touchCount = Input.touchCount;
		if (touchCount > 0)
		{
			for (int itr = 0; itr < touchCount; itr++)
			{
				Touch touch = Input.touches [itr];
				if (touch.phase == TouchPhase.Began)
				{
					Vector3 touchPosition = Camera.main.ScreenToWorldPoint(touch.position);
					Vector2 touchPosition2D = new Vector2(touchPosition.x, touchPosition.y);
					Collider2D hit = Physics2D.OverlapPoint(touchPosition2D);
					if(hit)
					{
						// Tapping a human calls its Hit, which ends the game.
						if(hit.transform.tag == "Human")
						{
							Human_Script human_Script = hit.transform.gameObject.GetComponent<Human_Script>();
							human_Script.Hit();
						}
						else if(hit.transform.tag == "Zombie")
						{
							Zombie_Script zombie_Script = hit.transform.gameObject.GetComponent<Zombie_Script>();
							zombie_Script.Hit(tapDmg, "tap");
						}
						else if(hit.transform.tag == "Zombie_Boss")
						{
							ZombieBoss_Script zombieBoss_Script = hit.transform.gameObject.GetComponent<ZombieBoss_Script>();
							zombieBoss_Script.Hit(tapDmg, "tap");
						}
					}
				}
			}
		}
	}

	public void StartSpawningEnemiesAndHumans()
	{
		// Started by name so that StopSpawningEnemiesAndHumans can stop them by the same name.
		StartCoroutine("SpawnEnemies");
		StartCoroutine("SpawnHumans");
	}

	public void StopSpawningEnemiesAndHumans()
	{
		StopCoroutine("SpawnEnemies");
		StopCoroutine("SpawnHumans");
	}

	IEnumerator FreezeAllZombies()
	{
		// The zombie and boss lists are taken once, and the same objects are unfrozen afterwards.
		// Spawning is paused for the freeze, so no new enemy misses the effect.
		List<GameObject> zombies	 	=	GetAllActiveZombies();
		List<GameObject> zombiesBoss	=	GetAllActiveZombiesBoss();
		for (int ctr = 0; ctr < zombies.Count; ctr++)
		{
			Zombie_Script zombieScript = zombies[ctr].GetComponent<Zombie_Script>();
			zombieScript.FreezeEffect();
		}
		for (int ctr = 0; ctr < zombiesBoss.Count; ctr++)
		{
			ZombieBoss_Script zombieBossScript = zombiesBoss[ctr].GetComponent<ZombieBoss_Script>();
			zombieBossScript.FreezeEffect();
		}
		// Disabling the Button component blocks another freeze while this one runs.
		btn_freezeSkill.enabled = false;
		StopSpawningEnemiesAndHumans();
		yield return new WaitForSeconds(freezeSkillDuration);
		for (int ctr = 0; ctr < zombies.Count; ctr++)
		{
			Zombie_Script zombieScript = zombies[ctr].GetComponent<Zombie_Script>();
			zombieScript.RemoveFreezeEffect();
		}
		for (int ctr = 0; ctr < zombiesBoss.Count; ctr++)
		{
			ZombieBoss_Script zombieBossScript = zombiesBoss[ctr].GetComponent<ZombieBoss_Script>();
			zombieBossScript.RemoveFreezeEffect();
		}
		btn_freezeSkill.enabled = true;
		// A run that ended during the freeze stays without spawning.
		if(!isGameOver)
		{
			// Restarting resets both spawn timers, so the next zombie comes spawnTime after the
			// freeze ends.
			StartSpawningEnemiesAndHumans();
		}
	}

	public void StopAllHumans()
	{
		List<GameObject> humans	=	GetAllActiveHumans();
		for (int ctr = 0; ctr < humans.Count; ctr++)
		{
			Human_Script human_Script = humans[ctr].GetComponent<Human_Script>();
			human_Script.SetSpeedToZero();
		}
	}

	public void StopAllZombies()
	{
		List<GameObject> zombies		=	GetAllActiveZombies();
		List<GameObject> zombiesBoss	=	GetAllActiveZombiesBoss();
		for (int ctr = 0; ctr < zombies.Count; ctr++)
		{
			Zombie_Script zombieScript = zombies[ctr].GetComponent<Zombie_Script>();
			zombieScript.SetSpeedToZero();
		}
		for (int ctr = 0; ctr < zombiesBoss.Count; ctr++)
		{
			ZombieBoss_Script zombieBossScript = zombiesBoss[ctr].GetComponent<ZombieBoss_Script>();
			zombieBossScript.SetSpeedToZero();
		}
	}

	public void BombAllZombies()
	{
		List<GameObject> zombies		=	GetAllActiveZombies();
		List<GameObject> zombiesBoss	=	GetAllActiveZombiesBoss();
		for (int ctr = 0; ctr < zombies.Count; ctr++)
		{
			Zombie_Script zombieScript = zombies[ctr].GetComponent<Zombie_Script>();
			zombieScript.Hit(bombSkillDmg, "bomb");
		}
		for (int ctr = 0; ctr < zombiesBoss.Count; ctr++)
		{
			ZombieBoss_Script zombieBossScript = zombiesBoss[ctr].GetComponent<ZombieBoss_Script>();
			zombieBossScript.Hit(bombSkillDmg, "bomb");
		}

	}
	
	IEnumerator SpawnHumans()
	{
		// Picks a wait of 5 to 10 seconds. The int Random.Range excludes its upper bound, so the
		// count is 1 to 4 humans from 7 boss kills, 1 to 3 from 5, 1 to 2 from 3, and otherwise 1.
		float randomSpawnTime	= Random.Range(5f,10f);
		int randomCount = 1;
		if(killedZombiesBoss >= 7)
		{
			randomCount	= Random.Range(1, 5);
		}
		else if(killedZombiesBoss >= 5)
		{
			randomCount	= Random.Range(1, 4);
		}
		else if(killedZombiesBoss >= 3)
		{
			randomCount	= Random.Range(1, 3);
		}
		yield return new WaitForSeconds(randomSpawnTime);
		for (int itr = 1; itr <= randomCount; itr++)
		{
			GameObject human 	= ObjectPoolerController_Script.instance.GetHumansInstance();
			human.transform.position 	= SpawnPointRandomizer();

		}
		StartCoroutine("SpawnHumans");
	}

	IEnumerator SpawnEnemies()
	{	
		yield return new WaitForSeconds(spawnTime);	
		GameObject zombie;
		// Boss waves come when killedZombies is a multiple of 15 above 1 (15, 30, ...). The
		// increment below moves it off the multiple, for example 15 to 16, so the next tick does
		// not spawn another boss wave.
		if(killedZombies % 15 == 0 && killedZombies > 1)
		{
			int zombieCount = 1;
			// From 5 boss kills a boss wave has two bosses, and from 3 boss kills a normal tick
			// has two zombies.
			if(killedZombiesBoss >= 5)
			{
				zombieCount = 2;
			}

			for (int itr = 1; itr <= zombieCount; itr++)
			{
				zombie 					= 	ObjectPoolerController_Script.instance.GetZombieBossInstance();
				zombie.transform.position 	=	SpawnPointRandomizer();
			}			
			killedZombies = killedZombies + 1;
		}
		else
		{
			int zombieCount = 1;
			if(killedZombiesBoss >= 3)
			{
				zombieCount = 2;
			}
			
			for (int itr = 1; itr <= zombieCount; itr++)
			{
				zombie						=	ZombiesRandomizer();
				zombie.transform.position 	=	SpawnPointRandomizer();
			}

		}
		StartCoroutine("SpawnEnemies");
	}

	/// <summary>
	/// The type roll depends on boss kills: 0 gives only basic (1); 1 gives basic or fast (1 to 2);
	/// 2 or more also allows invisible (1 to 3).
	/// </summary>
	private GameObject ZombiesRandomizer()
	{
		int randomZombie			=	0;
		GameObject zombie	=	null;
		if(killedZombiesBoss >= 2)
		{
			randomZombie		=	Random.Range(1,4);
		}
		else if(killedZombiesBoss >= 1)
		{
			randomZombie		=	Random.Range(1,3);
		}
		else
		{
			randomZombie		=	1;
		}

		switch (randomZombie)
		{
		case 1:		
			zombie			=	ObjectPoolerController_Script.instance.GetZombieBasicInstance();
			break;
		case 2:		
			zombie			=	ObjectPoolerController_Script.instance.GetZombieFastInstance();
			break;
		case 3: 	
			zombie			=	ObjectPoolerController_Script.instance.GetZombieInvisibleInstance();
			break;
		}
		return zombie;


	}
	
	private Vector2 SpawnPointRandomizer()
	{
		Vector2 randomSpawnPoints 		= 	Vector3.zero;
	
		int randomSpawnPointChoice      	= 	0;
		
		// Rolls 1 to 3 until the side differs from the last spawn's, so two spawns in a row never
		// share a side. The sides are 1 for the left edge, 2 for the right edge and 3 for the
		// bottom edge.
		randomSpawnPointChoice				= 	Random.Range(1,4);
		while(randomSpawnPointChoice == previousSpawnPoint)
		{
			randomSpawnPointChoice			= 	Random.Range(1,4);
		}
		switch(randomSpawnPointChoice)
		{
			case 1:
				// The float Random.Range picks any point along the edge between its two corners.
				randomSpawnPoints			= 	new Vector2(spawnPointTopLeft.x, Random.Range(spawnPointTopLeft.y, spawnPointBtmLeft.y));					
				break;
			case 2:
				randomSpawnPoints			= 	new Vector2(spawnPointTopRight.x, Random.Range(spawnPointTopRight.y, spawnPointBtmRight.y));					
				break;
			case 3:
				randomSpawnPoints			= 	new Vector2(Random.Range(spawnPointBtmLeft.x, spawnPointBtmRight.x), spawnPointBtmLeft.y);
				break;
		}
		
		previousSpawnPoint 					= 	randomSpawnPointChoice;
		return randomSpawnPoints;
		
	}

	/// <summary>
	/// FindGameObjectsWithTag is called each time; the activeInHierarchy filter keeps the result to
	/// active objects only.
	/// </summary>
	private List<GameObject> GetAllActiveHumans()
	{
		
		GameObject[] taggedObjects;
		List<GameObject> availableObjects = new List<GameObject>();
		
		taggedObjects	= GameObject.FindGameObjectsWithTag("Human");
		
		for (int itr = 0; itr < taggedObjects.Length; itr++)
		{
			if (taggedObjects[itr].activeInHierarchy)
			{
				availableObjects.Add(taggedObjects[itr]);
			}
		}

		return availableObjects;
	}

	private List<GameObject> GetAllActiveZombies()
	{
		GameObject[] taggedObjects;
		List<GameObject> availableObjects = new List<GameObject>();
		
		taggedObjects	= GameObject.FindGameObjectsWithTag("Zombie");
		
		for (int itr = 0; itr < taggedObjects.Length; itr++)
		{
			if (taggedObjects[itr].activeInHierarchy)
			{
				availableObjects.Add(taggedObjects[itr]);
			}
		}
		
		return availableObjects;
	}

	private List<GameObject> GetAllActiveZombiesBoss()
	{
		GameObject[] taggedObjects;
		List<GameObject> availableObjects = new List<GameObject>();
		
		taggedObjects	= GameObject.FindGameObjectsWithTag("Zombie_Boss");
		
		for (int itr = 0; itr < taggedObjects.Length; itr++)
		{
			if (taggedObjects[itr].activeInHierarchy)
			{
				availableObjects.Add(taggedObjects[itr]);
			}
		}
		
		return availableObjects;
	}

	public void PauseGame()
	{
  		// The ad trigger runs before the game freezes at timeScale 0, which also halts every
  		// WaitForSeconds coroutine.
  		AdsController_Script.instance.ShowInterstitialAdTrigger();
		Time.timeScale = 0;
		panel_pause.SetActive(true);
	}
	
	public void ResumeGame()
	{

		panel_pause.SetActive(false);
		Time.timeScale = 1;
	}

	public void RestartGame()
	{
		// Only brains are saved here; GameOver has already saved a new best score.
		PlayerPrefs.SetInt(playerPrefsBrains, brains);		
		panel_gameOver.SetActive(false);
		// Reloads the level scene, and Start then sets every run value back to its starting value.
		Application.LoadLevel("Level_Scene");   
	}

	public void QuitGame()
	{
		// Saves brains, and the best score if beaten, because this path is also reached from pause
		// without GameOver.
		PlayerPrefs.SetInt(playerPrefsBrains, brains);	
		if(score > bestScore)
		{
			PlayerPrefs.SetInt(playerPrefsBestScore, score);
		}
		Application.LoadLevel("MainMenu_Scene");  
	}

	public void FacebookInvite()
	{
		FacebookController_Script.instance.InviteOnFacebook();
	}

}
