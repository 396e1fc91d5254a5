/*
 * Trigger that switches the player to the blue colour state. A hit counts only when the player is
 * alive, BlueOn is false and no colour change is pending. It then tints the player teal, sets
 * SoundController.colorChangeActivate, adds a point and sets the shared MasterController flags so
 * only BlueOn is true. colorLineActivated is set at once and cleared 0.7 s later by a coroutine,
 * so a second block touched in that window is ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlueBlock : MonoBehaviour {

	GameObject player;
	GameObject mainColorGameObj;

	public ObstacleMasterController obstacleCtrl;

	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		mainColorGameObj = GameObject.FindGameObjectWithTag ("MainColor");
	}

	void Update () {
	}

	void OnTriggerEnter2D(Collider2D other){
		player = GameObject.FindGameObjectWithTag ("Player");
		Color lightTeal = new Color32 (43, 196, 237, 255);
		//collosion with player
		if (other.gameObject.tag == "Player" && MasterController.colorLineActivated == false && MasterController.BlueOn == false && MasterController.playerDied == false) {
			if (StoreMasterController.piggyPlayer == true) {
				player.GetComponent<Renderer> ().material.color = lightTeal;
			} else if (StoreMasterController.regularPlayer == true || StoreMasterController.robotPlayer == true) {
				player.GetComponent<Renderer> ().material.color = lightTeal;
			} else {
				player.GetComponent<Renderer> ().material.color = lightTeal;
			}
			SoundController.colorChangeActivate = true;
			MasterController.colorLineActivated = true;
			StartCoroutine (mainColorLineFalse ());
			MasterController.YellowOn = false;
			MasterController.BlueOn = true;
			MasterController.GreenOn = false;
			MasterController.RedOn = false;
			Score.score = Score.score + 1;
		}
	}

	//when main color is hit then corresponding color to false
	IEnumerator mainColorLineFalse(){
		// Until this wait ends, colorLineActivated stays true, and both colour blocks shown here
		// skip player hits.
		yield return new WaitForSeconds (.7f);
		MasterController.colorLineActivated = false;
	}
}
