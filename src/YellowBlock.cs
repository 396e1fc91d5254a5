/*
 * Tints the player with RGB (216, 77, 255) when it enters this trigger, unless YellowOn is already
 * set, a colour change happened in the last 0.7 seconds, or the player has died. An accepted
 * change raises the sound flag, makes YellowOn the only colour flag set in MasterController, adds
 * one point, and starts a timer that reopens colour changes.
 */
using UnityEngine;
using System.Collections;

public class YellowBlock : MonoBehaviour {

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

		// The 0.7-second cooldown is shared with RedBlock: a red change at 0 s blocks this block
		// until 0.7 s, while a repeat touch here while YellowOn is set is ignored.
		if (other.gameObject.tag == "Player" && MasterController.colorLineActivated == false && MasterController.YellowOn == false && MasterController.playerDied == false)
		{
			if (StoreMasterController.piggyPlayer == true) 
			{
				player.GetComponent<Renderer> ().material.color = new Color32 (216, 77, 255, 255);
			} 
			else if (StoreMasterController.regularPlayer == true || StoreMasterController.robotPlayer == true)
			{
				player.GetComponent<Renderer> ().material.color = new Color32 (216, 77, 255, 255);
			} 
			else
			{
				player.GetComponent<Renderer> ().material.color = new Color32 (216, 77, 255, 255);
			}

			SoundController.colorChangeActivate = true;

			MasterController.colorLineActivated = true;

			StartCoroutine (mainColorLineFalse ());

			MasterController.YellowOn = true;
			MasterController.BlueOn = false;
			MasterController.GreenOn = false;
			MasterController.RedOn = false;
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
