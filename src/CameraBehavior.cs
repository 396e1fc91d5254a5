/*
 * Scrolls the camera along x with the player at a fixed horizontal offset. On every frame it also
 * destroys tagged obstacles and gems that have fallen far enough behind the camera. Two seconds
 * after MasterController.playerDied becomes true, following stops and the camera stays where it
 * was.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraBehavior : MonoBehaviour {
	Vector2 velocity;

	public float smoothTimeY;
	public float smoothTimeX;
	public bool bounds;

	public Vector3 minCameraPos;
	public Vector3 maxCameraPos;

	Vector3 originalPos;

	Transform player;

	float offSetX;

	GameObject spikesGroup;
	GameObject[] diagonalPetals;
	GameObject[] circleSpikes;
	GameObject[] snakePetals;
	GameObject[] oppDiag;
	GameObject[] botSpikes;

	public GameObject spikesCeilingFloorObj;

	float spikesXPos = 7.5f;

	bool turnOffFollowCharacter;

	void Start () {		
		RestartCamera ();
	}

	/// <summary>
	/// Records the starting x gap between camera and player, which Update keeps constant; calling
	/// it again measures the offset anew.
	/// </summary>
	public void RestartCamera(){
		GameObject playerObj = GameObject.FindGameObjectWithTag ("Player");
		if (playerObj == null) {
			print ("You have no player!");
		}

		player = GameObject.FindGameObjectWithTag ("Player").transform;
		offSetX = transform.position.x - player.position.x;
	}

	void Update () {

		if (player != null && turnOffFollowCharacter == false) {
			Vector3 v3 = transform.position;
			// Only x follows the player; y and z keep the camera's own values. Example: with the
			// camera at x 3 and the player at 0, offSetX is 3, so a player at 10 puts the camera
			// at 13.
			v3.x = player.position.x + offSetX;

			transform.position = v3;

		}

		// This runs on each frame until the flag flips, so one CameraOff coroutine starts per
		// frame during the two-second wait.
		if (MasterController.playerDied == true && turnOffFollowCharacter == false) {
			StartCoroutine (CameraOff ());
		}

		//OBSTACLE DELETION

		spikesGroup = GameObject.FindGameObjectWithTag ("SpikeDestroyer");
		GameObject petal = GameObject.FindGameObjectWithTag ("Petal");
		diagonalPetals = GameObject.FindGameObjectsWithTag ("DiagonalPetal");
		circleSpikes = GameObject.FindGameObjectsWithTag ("Spikes");
		botSpikes = GameObject.FindGameObjectsWithTag ("BotSpike");
		snakePetals = GameObject.FindGameObjectsWithTag ("SnakePetal");
		oppDiag = GameObject.FindGameObjectsWithTag ("OppositeDiag");

		GameObject spikeGroupOne = GameObject.FindGameObjectWithTag ("SpikeGroupOne");
		GameObject spikeGroupTwo = GameObject.FindGameObjectWithTag ("SpikeGroupTwo");

		gemGroup = GameObject.FindGameObjectsWithTag ("Gem");

		//Obstacle Destroyer

		foreach (GameObject gem in gemGroup) {
			// Each tag has its own distance behind the camera before removal: 5 for gems, 7 for
			// petals and spike groups, 4.2 for diagonal and snake petals, and 12 for spikes.
			// Example: a gem at x 10 is destroyed once the camera passes x 15.
			if (gem.transform.position.x + 5 < this.transform.position.x) {
				Destroy (gem.gameObject);
			}
		}

		if(petal != null){
			if (petal.transform.position.x + 7 < this.transform.position.x) {
				Destroy (petal.gameObject);
			}
		}

		if (spikeGroupOne != null) {
			if (spikeGroupOne.transform.position.x + 7 < this.transform.position.x) {
				Destroy (spikeGroupOne.gameObject);
			}
		}

		if (spikeGroupTwo != null) {
			if (spikeGroupTwo.transform.position.x + 7 < this.transform.position.x) {
				Destroy (spikeGroupTwo.gameObject);
			}
		}
			
		if(spikesGroup != null){
			if (spikesGroup.transform.position.x + 16.5 < this.transform.position.x) {
			}
		}

			
		foreach (GameObject diagonalPetal in diagonalPetals) {
			if (diagonalPetal.transform.position.x + 4.2f < this.transform.position.x) {
				Destroy (diagonalPetal.gameObject);
			}
		}

		foreach (GameObject snakePetal in snakePetals) {
			if (snakePetal.transform.position.x + 4.2f < this.transform.position.x) {
				Destroy (snakePetal.gameObject);
			}
		}

		foreach (GameObject oppDiagObj in oppDiag) {
			if (oppDiagObj.transform.position.x + 4.2f < this.transform.position.x) {
				Destroy (oppDiagObj.gameObject);
			}
		}

		foreach (GameObject circleSpike in circleSpikes) {
			if (circleSpike.transform.position.x + 12 < this.transform.position.x) {
				Destroy (circleSpike.gameObject);
			}
		}

		foreach (GameObject botSpike in botSpikes) {
			if (botSpike.transform.position.x + 12 < this.transform.position.x) {
				Destroy (botSpike.gameObject);
			}
		}
	}

	IEnumerator CameraOff(){
		yield return new WaitForSeconds (2);
		turnOffFollowCharacter = true;
	}

	GameObject[] gemGroup;
}
