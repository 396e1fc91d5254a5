/*
 * Turns the player red when it enters this trigger, unless red is already the current colour, a
 * colour change happened in the last 0.7 seconds, or the player has died. An accepted change
 * raises the sound flag, makes RedOn the only colour flag set in MasterController, adds one point,
 * and starts a timer that reopens colour changes.
 */
using UnityEngine;
using System.Collections;

public class RedBlock : MonoBehaviour {

	GameObject player;
	GameObject mainColorGameObj;

	public ObstacleMasterController obstacleCtrl;

	// Use this for initialization
	void Start () 
	{
		player = GameObject.FindGameObjectWithTag ("Player");

		mainColorGameObj = GameObject.FindGameObjectWithTag ("MainColor");

	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	void OnTriggerEnter2D(Collider2D other)
	{
		player = GameObject.FindGameObjectWithTag ("Player");

		// colorLineActivated is shared with the other colour blocks: touching this block at 0 s
		// and YellowBlock at 0.5 s leaves the player red, while touching YellowBlock at 0.8 s is
		// accepted.
		if (other.gameObject.tag == "Player" && MasterController.colorLineActivated == false && MasterController.RedOn == false && MasterController.playerDied == false)
		{
			if (StoreMasterController.piggyPlayer == true) 
			{
				player.GetComponent<Renderer> ().material.color = new Color32 (246, 70, 70, 255);
			} 
			else if (StoreMasterController.regularPlayer == true || StoreMasterController.robotPlayer == true)
			{
				player.GetComponent<Renderer> ().material.color = new Color32 (246, 70, 70, 255);
			} else 
			{
				player.GetComponent<Renderer> ().material.color = new Color32 (246, 70, 70, 255);
			}
				
			SoundController.colorChangeActivate = true;

			MasterController.colorLineActivated = true;

			StartCoroutine (mainColorLineFalse ());

			MasterController.YellowOn = false;
			MasterController.BlueOn = false;
			MasterController.GreenOn = false;
			MasterController.RedOn = true;
			Score.score += 1;
		}
	} 

	/// <summary>
	/// Clears the shared cooldown 0.7 seconds after a change, so the next colour block can act
	/// again.
	/// </summary>
	IEnumerator mainColorLineFalse()
	{
		yield return new WaitForSeconds (0.7f);
		MasterController.colorLineActivated = false;

	}

}
