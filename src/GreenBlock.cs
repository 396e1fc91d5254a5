/*
 * Trigger that switches the player to the green colour state. A hit counts only when the player is
 * alive, GreenOn is false and no colour change is pending. It then tints the player green, sets
 * SoundController.colorChangeActivate, adds a point and sets the shared MasterController flags so
 * only GreenOn is true. colorLineActivated is set at once and cleared 0.7 s later by a coroutine,
 * so a second block touched in that window is ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GreenBlock : MonoBehaviour {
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
		Color lightGreen = new Color32 (57, 213, 90, 255);
		//collosion with player
		if (other.gameObject.tag == "Player" && MasterController.colorLineActivated == false && MasterController.GreenOn == false && MasterController.playerDied == false) {
			if (StoreMasterController.piggyPlayer == true) {
				player.GetComponent<Renderer> ().material.color = lightGreen;
			} else if (StoreMasterController.regularPlayer == true || StoreMasterController.robotPlayer == true) {
				player.GetComponent<Renderer> ().material.color = lightGreen;
			} else {
				player.GetComponent<Renderer> ().material.color = lightGreen;
			}
			SoundController.colorChangeActivate = true;
			MasterController.colorLineActivated = true;
			StartCoroutine (mainColorLineFalse ());
			MasterController.YellowOn = false;
			MasterController.BlueOn = false;
			MasterController.GreenOn = true;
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
