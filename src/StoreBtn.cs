/*
 * Plays the store button's exit animation once the game starts and deactivates the button when
 * StoreAwayStationary is reached.
 */
using UnityEngine;

public class StoreBtn : MonoBehaviour {
	Animator anim;
	void Start () {
		anim = GetComponent<Animator> ();
	}
	
	void Update () {
		if (MasterController.gameStartActivation) {
			anim.SetInteger ("Animstate", 1);		
		}
		if (anim.GetCurrentAnimatorStateInfo(0).IsName("StoreAwayStationary") == true)
		{
			this.gameObject.SetActive (false);
		}
	}
}
