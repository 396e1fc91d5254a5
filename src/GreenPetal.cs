/*
 * A green petal that spins and shows its glow object while the score is at most 2 and
 * MasterController.GreenOn is set. A player touch while green is active triggers the explosion,
 * sets petalTouched, increments Score.score, and removes the petal plus one PetalZone-tagged
 * object. At heights -1.37/4.62 or 4.61/-1.38 it first shifts right by 1 or 4.5 and hands its
 * transform to obsCtrl.spawnObstacle. A touch while green is inactive sets the shared playerDied
 * flag.
 */
using UnityEngine;
using System.Collections;

public class GreenPetal : MonoBehaviour
{
    public ObstacleMasterController obsCtrl;
    Animator anim;
	Rigidbody2D rb2d;
	public ExplosionMain explodeCtrl;
	public GameObject glowingGreen;
	private bool highPopSnd;

	void Start()
	{
		anim = GetComponent<Animator>();
	    rb2d = GetComponent<Rigidbody2D>();

		Color32 greenFore = new Color32 (57, 213, 90, 255);

		if(StoreMasterController.piggyPlayer){
			GetComponent<Renderer>().material.color = greenFore;
		}
		else if(StoreMasterController.regularPlayer || StoreMasterController.robotPlayer){
			GetComponent<Renderer>().material.color = greenFore;
		}
		else{
			GetComponent<Renderer>().material.color = greenFore;
		}
	}

	void FixedUpdate () {
		rb2d.transform.Rotate (0, 0, Time.deltaTime * -75);
	}

	void Update()
    {
		if (Score.score <= 2 && MasterController.GreenOn) {
			glowingGreen.SetActive (true);
		} else {
			glowingGreen.SetActive (false);
		}
		if(MasterController.playerDied){
			StartCoroutine (PetalFade ());
		}
    }

    IEnumerator PetalFade ()
    {
    	yield return new WaitForSeconds (1.3f);
    	anim.SetInteger ("Animstate", 1);
    }

	void OnTriggerEnter2D (Collider2D col)
	{
		if(col.gameObject.tag == "Player" && MasterController.GreenOn == true){
			// These height checks decide how far the petal moves before the obstacle spawn. Any
			// other height skips both the move and the spawn.
			if(transform.position.y == -1.37f || transform.position.y == 4.62f ){
				explodeCtrl.PetalExplosionGenerate(gameObject);
				transform.position += new Vector3 (1 , 0 , 0);
				MasterController.petalTouched = true;
				Score.score++;
				obsCtrl.spawnObstacle (transform, 5);
				Destroy(gameObject);
				GameObject allPetalZones = GameObject.FindGameObjectWithTag("PetalZone");
				Destroy(allPetalZones);
			}
			else if(transform.position.y == 4.61f || transform.position.y == -1.38f){
				explodeCtrl.PetalExplosionGenerate(gameObject);
				MasterController.petalTouched = true;
				Score.score++;
				transform.position += new Vector3 (4.5f , 0 , 0);
				obsCtrl.spawnObstacle (transform, 5);
				Destroy(gameObject);
				GameObject allPetalZones = GameObject.FindGameObjectWithTag("PetalZone");
				Destroy(allPetalZones);
			}else{
				explodeCtrl.PetalExplosionGenerate(gameObject);
				MasterController.petalTouched = true;
				Score.score++;
				Destroy(gameObject);
				GameObject allPetalZones = GameObject.FindGameObjectWithTag("PetalZone");
				Destroy(allPetalZones);
			}
		}else if(col.gameObject.tag == "Player"){
			MasterController.playerDied = true;

			// This requests the high pop sound only when MasterController allows it, and only once
			// per petal.
			if(MasterController.highPopSndActivate && highPopSnd == false){
				SoundController.highPopActivate = true;
				highPopSnd = true;
			}
		}
	}
}
