/*
 * Reacts to 2D trigger contacts on this object by tag. Zombies and bosses are told they reached
 * the brain, and the sprite flashes red. Humans are told the same without the flash.
 */
using UnityEngine;
using System.Collections;

public class Brain_Script : MonoBehaviour
{
	private SpriteRenderer mySpriteRenderer;

	private void Awake ()
	{
		mySpriteRenderer = GetComponent<SpriteRenderer>();
	}

	private void OnTriggerEnter2D (Collider2D coll )
    {
		// Tags must match exactly; any other tag is ignored. A tagged object lacking the matching
		// script would make the following call throw.
		if(coll.gameObject.tag == "Zombie" )
		{
			Zombie_Script tempZombieScript = coll.gameObject.GetComponent<Zombie_Script>();
			tempZombieScript.ReachedTheBrain();
			
			ReachedByZombies();

		}
		else if(coll.gameObject.tag == "Zombie_Boss" )
		{
			ZombieBoss_Script tempZombieBossScript = coll.gameObject.GetComponent<ZombieBoss_Script>();
			tempZombieBossScript.ReachedTheBrain();
			
			ReachedByZombies();
		}
		else if(coll.gameObject.tag == "Human")
		{
			Human_Script tempHumanScript = coll.gameObject.GetComponent<Human_Script>();
			tempHumanScript.ReachedTheBrain();
		}
	}

	private void ReachedByZombies()
	{
		StartCoroutine(HitEffects());
	}

	private IEnumerator HitEffects()
	{
		// Each hit flashes red for 0.05 seconds. The colour then resets to plain white, not to any
		// earlier tint.
		mySpriteRenderer.color = new Color(1,0,0);
		yield return new WaitForSeconds(0.05f);
		mySpriteRenderer.color = new Color(1,1,1);
	}
}
