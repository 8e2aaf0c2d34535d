// The four scenes, built as Unity would read them from the scene files (which are engine assets,
// not in this repository): every object the scripts look up, with its components and children.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// A name not listed here builds nothing, so that scene loads empty.
	/// </summary>
	public static void Build(string scene)
	{
		switch(scene)
		{
			case "MainMenu_Scene": MainMenu(); break;
			case "HowToPlay_Scene": HowToPlay(); break;
			case "Shop_Scene": Shop(); break;
			case "Level_Scene": Level(); break;
		}
	}

	/// <summary>
	/// Every new object starts as a scene root; giving it a parent moves it off the root list into
	/// the parent's children, which is how Find and Show still reach it.
	/// </summary>
	private static GameObject Object(string name, Transform parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		if(parent != null)
		{
			go.transform.parent = parent;
		}
		return go;
	}

	private static T With<T>(string name, Transform parent = null) where T : Component, new()
	{
		return Object(name, parent).AddComponent<T>();
	}

	private static void Buttons(params string[] names)
	{
		foreach(string name in names)
		{
			With<Button>(name);
		}
	}

	private static void Texts(params string[] names)
	{
		foreach(string name in names)
		{
			With<Text>(name);
		}
	}

	private static void Notification()
	{
		// The text is a child of the animated panel, so turning the panel off also hides the text
		// from Find.
		With<Text>("Text_Notification", With<Animator>("Panel_Notification").transform);
	}

	private static void MainMenu()
	{
		AudioController_Script audio = With<AudioController_Script>("AudioController");
		// The order of these names sets each AudioSource's index in the array the script receives;
		// the sources are children of the AudioController object.
		string[] sounds = { "MainMenuBgMusic", "LevelBgMusic", "ZombieKilled", "ZombieBossEntrance", "GameOver",
			"Explosion", "Freeze", "Heal", "Buy", "SkillFail", "ZombieHit" };
		// Set as Unity's serializer sets the inspector's private array.
		typeof(AudioController_Script).GetField("audioSourceArr", BindingFlags.Instance | BindingFlags.NonPublic)
			.SetValue(audio, sounds.Select(s => With<AudioSource>(s, audio.transform)).ToArray());
		With<AdsController_Script>("AdsController");
		With<FacebookController_Script>("FacebookController");
		With<LeaderboardsControllerScript>("LeaderboardsController");
		With<MainMenuController_Script>("MainMenuController");
		Texts("Text_BestScore");
		Notification();
		Object("Panel_Loading");
		Buttons("Btn_MainMenuPlay", "Btn_MainMenuQuit", "Btn_MainMenuLeaderboards", "Btn_MainMenuMusicOn",
			"Btn_MainMenuMusicOff", "Btn_MainMenuFacebook", "Btn_MainMenuShop");
	}

	private static void HowToPlay()
	{
		With<HowToPlayController_Script>("HowToPlayController");
		Buttons("Btn_StartGame");
	}

	private static void Shop()
	{
		With<ShopController_Script>("ShopController");
		Buttons("Btn_BuySkillFreeze", "Btn_BuySkillHeal", "Btn_BuySkillBomb", "Btn_BuyMaxHp", "Btn_BuyEnergyRegen",
			"Btn_PlayGame", "Btn_MainMenu", "Btn_FreeBrains");
		Texts("Text_BrainsCount", "Text_FreezeSkillLevel", "Text_HealSkillLevel", "Text_BombSkillLevel",
			"Text_MaxHpLevel", "Text_EnergyRegenLevel");
		Object("Panel_Loading");
		Notification();
	}

	private static void Level()
	{
		// The camera is found by its Camera component, and Camera.main takes the first active one.
		Object("Main Camera", null, "MainCamera").AddComponent<Camera>();
		With<GameController_Script>("GameController");
		ObjectPoolerController_Script pooler = With<ObjectPoolerController_Script>("ObjectPooler");
		GameObject brain = Object("Brain");
		brain.AddComponent<Brain_Script>();
		brain.AddComponent<SpriteRenderer>();
		// The brain sits at the origin with radius 0.5, so a point such as tap 0.3 0.3, about 0.42
		// away, lies inside its collider.
		brain.AddComponent<Collider2D>().radius = 0.5f;
		Object("HumanDialog");
		With<Explosion_Script>("Explosion").gameObject.AddComponent<Animator>();
		Texts("Text_Brains", "Text_Score", "HpAmt", "EnergyAmt");
		With<Slider>("Player_HpBar");
		With<Slider>("Player_EnergyBar");
		// The spawn points sit at the four corners (±5, ±4), each about 6.4 from the brain at the
		// origin.
		Object("SpawnPointTopLeft").transform.position = new Vector2(-5, 4);
		Object("SpawnPointBtmLeft").transform.position = new Vector2(-5, -4);
		Object("SpawnPointTopRight").transform.position = new Vector2(5, 4);
		Object("SpawnPointBtmRight").transform.position = new Vector2(5, -4);
		// Both panels start active, so their buttons and score text can be found while the panel
		// stays on.
		Transform pause = Object("Panel_Pause").transform;
		With<Button>("Btn_PauseResume", pause);
		With<Button>("Btn_PauseMainMenu", pause);
		Transform gameOver = Object("Panel_GameOver").transform;
		With<Text>("Text_GameOverScore", gameOver);
		With<Button>("Btn_GameOverRestart", gameOver);
		With<Button>("Btn_GameOverMainMenu", gameOver);
		With<Button>("Btn_GameOverFacebook", gameOver);
		Notification();
		Buttons("Btn_Pause", "Btn_Freeze", "Btn_Bomb", "Btn_Heal");

		// Prefabs are assets, not scene objects: kept under an inactive holder, where Find cannot see them.
		Transform prefabs = Object("Prefabs").transform;
		// With the holder inactive, the wake in LoadScene skips every prefab, so no prefab script
		// gets Awake or Start; copies made by Instantiate become active roots and are woken then.
		prefabs.gameObject.SetActive(false);
		pooler.zombieBasicPrefab = Zombie("Zombie_Basic", prefabs);
		pooler.zombieFastPrefab = Zombie("Zombie_Fast", prefabs);
		pooler.zombieInvisiblePrefab = Zombie("Zombie_Invisible", prefabs);
		// The boss gets its own tag, so a search for the Zombie tag does not return it.
		pooler.zombieBossPrefab = Object("Zombie_Boss", prefabs, "Zombie_Boss");
		pooler.zombieBossPrefab.AddComponent<ZombieBoss_Script>();
		// The boss's children come out as BloodEffect 0, FreezeEffect 1, HpBarGreen 2 and HpBarRed
		// 3.
		Body(pooler.zombieBossPrefab, 0.5f, "HpBarGreen", "HpBarRed");
		pooler.humansPrefab = Object("Human", prefabs, "Human");
		pooler.humansPrefab.AddComponent<Human_Script>();
		pooler.humansPrefab.AddComponent<Collider2D>().radius = 0.3f;
	}

	private static GameObject Zombie(string name, Transform prefabs)
	{
		// The three ordinary zombies differ only by name; each gets the Zombie tag, radius 0.3 and
		// the two effect children.
		GameObject zombie = Object(name, prefabs, "Zombie");
		zombie.AddComponent<Zombie_Script>();
		Body(zombie, 0.3f);
		return zombie;
	}

	/// <summary>Sprite, collider, and the children the scripts take by index: blood, freeze, then any more.</summary>
	private static void Body(GameObject enemy, float radius, params string[] more)
	{
		enemy.AddComponent<SpriteRenderer>();
		enemy.AddComponent<Collider2D>().radius = radius;
		// Children are added in this order and GetChild reads them by position, so inserting a
		// name earlier shifts every later index.
		foreach(string child in new[] { "BloodEffect", "FreezeEffect" }.Concat(more))
		{
			Object(child, enemy.transform);
		}
	}
}
