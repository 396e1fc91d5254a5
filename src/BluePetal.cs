/*
 * A blue petal that spins and glows while the score is 2 or below and blue is the active color.
 * Touching it while MasterController.BlueOn is set plays an explosion, sets petalTouched, adds a
 * point, and destroys both the petal and one object tagged PetalZone. At the two exact heights
 * checked, it first shifts right and asks obsCtrl to spawn the next obstacle from the shifted
 * transform. Touching it when blue is not active sets playerDied, which later starts this petal's
 * fade.
 */
using UnityEngine;
using System.Collections;

public class BluePetal : MonoBehaviour
{
    public ObstacleMasterController obsCtrl;
    Animator anim;
	Rigidbody2D rb2d;
	public ExplosionMain explodeCtrl;
	public GameObject glowingBlue;
	private bool highPopSnd;

	void Start()
	{
		rb2d = GetComponent<Rigidbody2D>();
		anim = GetComponent<Animator>();

		Color32 blueFore = new Color32 (43, 196, 237, 255);

		if(StoreMasterController.piggyPlayer){
			GetComponent<Renderer>().material.color = blueFore;
		}
		else if(StoreMasterController.regularPlayer || StoreMasterController.robotPlayer){
			GetComponent<Renderer>().material.color = blueFore;
		}
		else{
			GetComponent<Renderer>().material.color = blueFore;
		}
    }

	void FixedUpdate () {
		rb2d.transform.Rotate (0, 0, Time.deltaTime * -75);
	}

    void Update()
    {
		if (Score.score <= 2 && MasterController.BlueOn) {
			glowingBlue.SetActive (true);
		} else {
			glowingBlue.SetActive (false);
		}
		if(MasterController.playerDied){
			StartCoroutine (BluePetalFade ());
		}
    }

    IEnumerator BluePetalFade ()
    {
    	yield return new WaitForSeconds (1.3f);
    	anim.SetInteger ("Animstate", 1);
    }

	void OnTriggerEnter2D (Collider2D col)
	{
		if(col.gameObject.tag == "Player" && MasterController.BlueOn == true){
			// The petal moves right by 1 before spawnObstacle receives its transform. In the next
			// branch the shift is 4.5.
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

			// highPopSnd makes sure this petal requests the pop sound at most once.
			if(MasterController.highPopSndActivate && highPopSnd == false){
				SoundController.highPopActivate = true;
				highPopSnd = true;
			}
		}
	}
}
