/*
 * Plays the instructions animation once the tutorial button has been clicked, and hides this
 * object when the animator reaches the InstructionsComplete state.
 */
using UnityEngine;
using System.Collections;

public class Instructions : MonoBehaviour {

	Animator anim;

	bool instructionActivator;

	bool activateInstructionOnce;

	// Use this for initialization
	void Start () 
	{
		anim = GetComponent<Animator> ();
	}

	// Update is called once per frame
	void Update () 
	{
		// Runs once: in the same frame the animation is triggered, it enables player input, marks
		// the game as started and clears the play-again flag.
		if (ButtonMain.tutClicked == true && activateInstructionOnce == false) 
		{
			Player.canPress = true;
			MasterController.gameStartActivation = true;

			anim.SetInteger ("Anim", 1);

			ButtonMain.playAgainActivation = false;

			instructionActivator = true;

			activateInstructionOnce = true;
		}

		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("InstructionsComplete")) 
		{
			gameObject.SetActive (false);
		}
	}

	IEnumerator destroyThis()
	{
		yield return new WaitForSeconds (0.1f);

		gameObject.SetActive (false);
	}
}
