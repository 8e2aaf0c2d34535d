/*
 * Keeps reusable pools of four zombie kinds and humans. Awake builds ten inactive copies of each
 * prefab. Each Get method hands out the first inactive object in its pool, switching it on. When
 * every object is in use, the method instantiates a new one and adds it, so pools only grow. An
 * object becomes free again when it is deactivated.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPoolerController_Script : MonoBehaviour
{
	private int initialCountOfObjects;

	/// <summary>
	/// These prefabs must be assigned before Awake, since Awake instantiates them at once.
	/// </summary>
	public GameObject zombieBasicPrefab;
	public GameObject zombieFastPrefab;
	public GameObject zombieInvisiblePrefab;
	public GameObject zombieBossPrefab;
	public GameObject humansPrefab;

	List<GameObject> zombiesBasicList;
	List<GameObject> zombiesInvisibleList;
	List<GameObject> zombiesFastList;
	List<GameObject> zombiesBossList;
	List<GameObject> humansList;

	public static ObjectPoolerController_Script instance = null;

	void Awake()
	{
		instance = this;

		initialCountOfObjects = 10;

		zombiesBasicList = new List<GameObject>();
		zombiesInvisibleList = new List<GameObject>();
		zombiesFastList = new List<GameObject>();
		zombiesBossList = new List<GameObject>();
		humansList = new List<GameObject>();

		// The loop runs i = 1..10 inclusive, so it builds ten copies per pool, fifty objects in
		// all.
		for(int i = 1; i <= initialCountOfObjects; ++i)
		{
			GameObject zombieBasic = Instantiate(zombieBasicPrefab);
			GameObject zombieFast = Instantiate(zombieFastPrefab);
			GameObject zombieInvisible = Instantiate(zombieInvisiblePrefab);
			GameObject zombieBoss = Instantiate(zombieBossPrefab);
			GameObject human = Instantiate(humansPrefab);

			zombiesBasicList.Add(zombieBasic);
			zombiesFastList.Add(zombieFast);
			zombiesInvisibleList.Add(zombieInvisible);
			zombiesBossList.Add(zombieBoss);
			humansList.Add(human);

			// An inactive object counts as free to the Get methods below.
			zombieBasic.SetActive(false);
			zombieFast.SetActive(false);
			zombieInvisible.SetActive(false);
			zombieBoss.SetActive(false);
			human.SetActive(false);
		}
	}

	void CreateInstance()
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

	/// <summary>
	/// This scans in list order and takes the first object that is inactive in the hierarchy. For
	/// example, if elements 0 and 1 are active and element 2 is inactive, element 2 is activated
	/// and returned.
	/// </summary>
	public GameObject GetZombieBasicInstance()
	{
		GameObject go = null;

		for(int i = 0; i < zombiesBasicList.Count; ++i)
		{
			if(!zombiesBasicList[i].activeInHierarchy)
			{
				go = zombiesBasicList[i];
				go.SetActive(true);
				break;
			}
		}

		// No free object was found: with all ten in use, an eleventh is created and the pool grows
		// to eleven.
		if(go == null)
		{
			GameObject newZombie = Instantiate(zombieBasicPrefab);
			zombiesBasicList.Add(newZombie);
			go = newZombie;
		}

		return go;
	}

	public GameObject GetZombieFastInstance()
	{
		GameObject go = null;

		for(int i = 0; i < zombiesFastList.Count; ++i)
		{
			if(!zombiesFastList[i].activeInHierarchy)
			{
				go = zombiesFastList[i];
				go.SetActive(true);
				break;
			}
		}

		if(go == null)
		{
			GameObject newZombie = Instantiate(zombieFastPrefab);
			zombiesFastList.Add(newZombie);
			go = newZombie;
		}

		return go;
	}

	public GameObject GetZombieInvisibleInstance()
	{
		GameObject go = null;

		for(int i = 0; i < zombiesInvisibleList.Count; ++i)
		{
			if(!zombiesInvisibleList[i].activeInHierarchy)
			{
				go = zombiesInvisibleList[i];
				go.SetActive(true);
				break;
			}
		}

		if(go == null)
		{
			GameObject newZombie = Instantiate(zombieInvisiblePrefab);
			zombiesInvisibleList.Add(newZombie);
			go = newZombie;
		}

		return go;
	}

	public GameObject GetZombieBossInstance()
	{
		GameObject go = null;

		for(int i = 0; i < zombiesBossList.Count; ++i)
		{
			if(!zombiesBossList[i].activeInHierarchy)
			{
				go = zombiesBossList[i];
				go.SetActive(true);
				break;
			}
		}

		if(go == null)
		{
			GameObject newZombie = Instantiate(zombieBossPrefab);
			zombiesBossList.Add(newZombie);
			go = newZombie;
		}

		return go;
	}

	/// <summary>
	/// This works the same way as the zombie getters, but uses the humans pool and prefab.
	/// </summary>
	public GameObject GetHumansInstance()
	{
		GameObject go = null;

		for(int i = 0; i < humansList.Count; ++i)
		{
			if(!humansList[i].activeInHierarchy)
			{
				go = humansList[i];
				go.SetActive(true);
				break;
			}
		}

		if(go == null)
		{
			GameObject newHuman = Instantiate(humansPrefab);
			humansList.Add(newHuman);
			go = newHuman;
		}

		return go;
	}
}
