/*
 * A red petal that spins and glows while the score is 2 or below and MasterController.RedOn is
 * set. When the player touches it with red active, it plays the explosion, sets petalTouched, adds
 * to the score, and destroys itself and one PetalZone object. At the specific heights checked, it
 * first moves right and has obsCtrl spawn the next obstacle from the moved transform. When the
 * player touches it with red inactive, it sets playerDied, which starts this petal's delayed fade.
 */
using UnityEngine;
using System.Collections;

public class RedPetal : MonoBehaviour
{
    public ObstacleMasterController obsCtrl;
    Animator anim;
	Rigidbody2D rb2d;
	public ExplosionMain explodeCtrl;
	public GameObject glowingRed;
	private bool highPopSnd;

	void Start()
	{
		anim = GetComponent<Animator>();
	    rb2d = GetComponent<Rigidbody2D>();

		Color32 redFore = new Color32 (246, 70, 70, 255);

		if(StoreMasterController.piggyPlayer){
			GetComponent<Renderer>().material.color = redFore;
		}
		else if(StoreMasterController.regularPlayer || StoreMasterController.robotPlayer){
			GetComponent<Renderer>().material.color = redFore;
		}
		else{
			GetComponent<Renderer>().material.color = redFore;
		}
	}

	void FixedUpdate () {
		rb2d.transform.Rotate (0, 0, Time.deltaTime * -75);
	}

	void Update()
    {
		if (Score.score <= 2 && MasterController.RedOn) {
			glowingRed.SetActive (true);
		} else {
			glowingRed.SetActive (false);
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
		if(col.gameObject.tag == "Player" && MasterController.RedOn == true){
			// A y of -1.37 or 4.62 gives a 1-unit shift, and 4.61 or -1.38 gives 4.5. Other
			// heights spawn nothing.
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

			// highPopSnd stays true after the first request, so repeated touches don't request the
			// sound again.
			if(MasterController.highPopSndActivate && highPopSnd == false){
				SoundController.highPopActivate = true;
				highPopSnd = true;
			}
		}
	}
}
