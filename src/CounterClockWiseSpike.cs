/*
 * Spins the object counterclockwise at 75 degrees per second and, once the player has died, plays
 * its fade animation after a 1.3 second delay.
 */
using UnityEngine;
using System.Collections;

public class CounterClockWiseSpike : MonoBehaviour
{
	Animator anim;
	Rigidbody2D rb2d;
	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator> ();
		rb2d = GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		rb2d.transform.Rotate (0, 0, Time.deltaTime * 75f);
		if(MasterController.playerDied == true)
		{
			StartCoroutine(spikesFade());
		}
	}

	IEnumerator spikesFade()
	{
		yield return new WaitForSeconds(1.3f);
		anim.SetInteger("Animstate", 1);
	}
}
