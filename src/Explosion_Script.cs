/*
 * Plays the Explode animation each time the object is enabled, then deactivates it one second
 * later.
 */
using UnityEngine;
using System.Collections;

public class Explosion_Script : MonoBehaviour
{
	private Animator anim;

	private void Awake ()
	{
		anim = GetComponent<Animator>();
	}

	private void OnEnable()
	{
		anim.Play("Explode");

		StartCoroutine(DisableExplosion());
	}

	private IEnumerator DisableExplosion()
	{
		yield return new WaitForSeconds(1f);

		gameObject.SetActive(false);
	}
}
