/*
 * Drives an ordinary zombie. OnEnable picks speed and brain reward from the object's name and
 * resets state, with hp 1, so any hit of 1 damage or more kills it. Update walks and turns it
 * toward the brain unless frozen; after death it runs Killed once, which pays rewards and
 * deactivates after 1.5 seconds. Reaching the brain costs player hp instead of ending the game.
 */
using UnityEngine;
using System.Collections;

public class Zombie_Script : MonoBehaviour {

	private Vector2 brainPosition;
	private SpriteRenderer mySpriteRenderer;
	private float speed;
	private int hp;
	private bool isDead;
	private bool isFrozen;

	private int scoresToAdd, brainsToAdd;

	private Transform freezeSkillEffect;
	private Transform bloodEffect;

	private bool isKilledFunctionCalled;

	void OnEnable()
	{
		mySpriteRenderer = GetComponent<SpriteRenderer>();
		brainPosition = GameObject.Find("Brain").transform.position;

		// Names with "(Clone)" match copies made by Instantiate; any other name keeps the fields'
		// existing values, which are zero on first enable.
		if(gameObject.name == "Zombie_Basic(Clone)" || gameObject.name == "Zombie_Basic"){

			speed = 1.1f;
			brainsToAdd = 1;
		} else if(gameObject.name == "Zombie_Fast(Clone)" || gameObject.name == "Zombie_Fast"){

			speed = 2.5f;
			brainsToAdd = 3;
		} else if(gameObject.name == "Zombie_Invisible(Clone)" || gameObject.name == "Zombie_Invisible"){

			speed = 1.5f;
			brainsToAdd = 5;
		}

		bloodEffect = transform.GetChild(0);
		freezeSkillEffect = transform.GetChild(1);
		// Every zombie type gives 5 score; only speed and brains differ by type.
		scoresToAdd = 5;
		mySpriteRenderer.color = new Color(1f,1f,1f,1f);
		isDead = false;
		isFrozen = false;
		isKilledFunctionCalled = false;

		bloodEffect.gameObject.SetActive(false);
		freezeSkillEffect.gameObject.SetActive(false);


		// One hp means no hp bar or hit flash is needed, unlike the boss.
		hp = 1;


	}
	
	// Update is called once per frame
	void Update () {

		if(!isDead){

			if(!isFrozen){

				MoveTowardsBrain();
				LookAtBrain();
				
			}

		} else {

			// Guards against starting Killed again on each frame after death.
			if(!isKilledFunctionCalled){

				StartCoroutine(Killed());
			}
		}
	}

	void MoveTowardsBrain()
	{
		transform.position = Vector2.MoveTowards(transform.position, brainPosition, speed * Time.deltaTime);
	}

	void LookAtBrain()
	{
		var dir = brainPosition - (Vector2)transform.position;
		var angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
		var q = Quaternion.AngleAxis (angle, Vector3.forward);
		transform.rotation = Quaternion.Slerp (transform.rotation, q, Time.deltaTime * 10f);
	}

	public void ReachedTheBrain()
	{
		gameObject.SetActive(false);

		GameController_Script.instance.Vibrate();
		GameController_Script.instance.ReduceHp();
	}

	IEnumerator Killed()
	{
		isKilledFunctionCalled = true;
		mySpriteRenderer.color = new Color(mySpriteRenderer.color.r,mySpriteRenderer.color.g,mySpriteRenderer.color.b,0f);
		GameController_Script.instance.AddBrain(brainsToAdd);
		GameController_Script.instance.AddScore(scoresToAdd);
		GameController_Script.instance.AddKilledZombies();
		bloodEffect.gameObject.SetActive(true);

		yield return new WaitForSeconds(1.50f);
		gameObject.SetActive(false);
	}

	public void RemoveFreezeEffect()
	{
		isFrozen = false;
		freezeSkillEffect.gameObject.SetActive(false);
	}

	public void FreezeEffect()
	{
		isFrozen = true;
		freezeSkillEffect.gameObject.SetActive(true);
	}

	public void Hit(int dmg, string dmgType )
	{

		hp -= dmg;
		if(hp <= 0){
			
			isDead = true;

			AudioController_Script.instance.PlaySound("ZombieKilled");
		}
	}

	/// <summary>
	/// Stops walking without touching isFrozen, so the zombie still turns toward the brain.
	/// </summary>
	public void SetSpeedToZero()
	{
		speed = 0;
	}
}
