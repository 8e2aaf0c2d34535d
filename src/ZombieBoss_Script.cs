/*
 * Drives a boss zombie. OnEnable resets hp to 10, rewards, speed, flags and child references, so a
 * re-enabled object starts fresh. Update moves and turns it toward the brain unless frozen; once
 * Hit brings hp to zero, Update starts Killed a single time, which pays brains and score, hides
 * the bars, shows blood and deactivates the object after 1.5 seconds. Reaching the brain ends the
 * game instead of costing hp. The entrance sound plays on the first frame the sprite is visible.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ZombieBoss_Script : MonoBehaviour {

	private Vector2 brainPosition;
	private SpriteRenderer mySpriteRenderer;
	private bool isDead;
	private bool isFrozen;

	private int scoresToAdd, brainsToAdd;

	private float speed;
	private float hp, maxHp;

	private Transform freezeSkillEffect;
	private Transform bloodEffect;
	private Transform hpGreenBar;
	private Transform hpRedBar;

	private bool isKilledFunctionCalled;

	private bool isVisible;

	void OnEnable()
	{
		isVisible = false;

		brainPosition = GameObject.Find("Brain").transform.position;
		mySpriteRenderer = GetComponent<SpriteRenderer>();

		hp = 10f;
		maxHp = 10f;
		scoresToAdd = 10;
		brainsToAdd = 10;
		speed = 1f;
		// Children are read by index, so their order must be blood, freeze effect, green bar, then
		// red bar.
		bloodEffect = transform.GetChild(0);
		freezeSkillEffect = transform.GetChild(1);
		hpGreenBar = transform.GetChild(2);
		hpRedBar = transform.GetChild(3);


		mySpriteRenderer.color = new Color(1f,1f,1f,1f);
		isDead = false;
		isFrozen = false;
		isKilledFunctionCalled = false;

		hpGreenBar.gameObject.SetActive(true);
		hpRedBar.gameObject.SetActive(true);

		// With hp equal to maxHp, the green bar starts at full scale 1.
		UpdateHpBar();


		bloodEffect.gameObject.SetActive(false);
		freezeSkillEffect.gameObject.SetActive(false);

	}
	
	// Update is called once per frame
	void Update () {

		if(!isDead){

			if(!isFrozen){
				
				MoveTowardsBrain();
				LookAtBrain();
				
			}

		} else {

			// The flag keeps Update, which runs every frame after death, from starting Killed more
			// than once.
			if(!isKilledFunctionCalled){

				StartCoroutine(Killed());
			}
		}

		if(!isVisible){

			// SpriteRenderer.isVisible is true once any camera renders the sprite; isVisible then
			// stays true, so the sound plays once per enable.
			isVisible = mySpriteRenderer.isVisible;

			if(isVisible){
				AudioController_Script.instance.PlaySound("ZombieBossEntrance");
			}
		}
	}

	void UpdateHpBar()
	{
		Vector3 newScale = hpGreenBar.localScale;
		// The bar width is the hp fraction: after a 3 damage hit, 7 / 10 gives scale 0.7.
		newScale.x = hp / maxHp;
		hpGreenBar.localScale = newScale;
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
		// A factor of 10 times deltaTime turns only part of the way each frame, giving a smooth
		// rather than instant turn.
		transform.rotation = Quaternion.Slerp (transform.rotation, q, Time.deltaTime * 10f);
	}

	public void ReachedTheBrain()
	{
		gameObject.SetActive(false);

		GameController_Script.instance.Vibrate();
		GameController_Script.instance.GameOver();
	}

	IEnumerator Killed()
	{
		isKilledFunctionCalled = true;
		// Zero alpha hides the body while the blood effect plays out over the wait.
		mySpriteRenderer.color = new Color(mySpriteRenderer.color.r,mySpriteRenderer.color.g,mySpriteRenderer.color.b,0f);
		GameController_Script.instance.AddBrain(brainsToAdd);
		GameController_Script.instance.AddScore(scoresToAdd);
		GameController_Script.instance.AddKilledZombiesBoss();
		hpGreenBar.gameObject.SetActive(false);
		hpRedBar.gameObject.SetActive(false);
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
		UpdateHpBar();

		// Death only sets the flag; rewards and deactivation happen through Update and Killed.
		if(hp <= 0f){
			
			isDead = true;
			AudioController_Script.instance.PlaySound("ZombieKilled");
		} else if(hp > 0f){

			HitEffectsShow();
			AudioController_Script.instance.PlaySound("ZombieHit");
		}
	}

	public void SetSpeedToZero()
	{
		speed = 0f;
	}

	void HitEffectsShow()
	{
		
		StartCoroutine(HitEffects());
	
	}

	IEnumerator HitEffects()
	{
		// A 0.05 second red flash marks a non-lethal hit.
		mySpriteRenderer.color = new Color(1f,0f,0f);
		yield return new WaitForSeconds(0.05f);
		// Keeps the alpha, so a boss killed during the flash stays transparent.
		mySpriteRenderer.color = new Color(1f,1f,1f,mySpriteRenderer.color.a);
	}
}
