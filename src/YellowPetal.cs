using UnityEngine;
using System.Collections;

/// <summary>
/// A magenta petal that spins and shows glowingMagenta while the score is 2 or below and
/// MasterController.YellowOn is set. A player touch with yellow active plays the explosion, sets
/// petalTouched, increments the score, and destroys the petal along with one PetalZone-tagged
/// object. At the checked heights it also involves obsCtrl.spawnObstacle and a rightward shift of 1
/// or 4.5. A touch with yellow inactive sets playerDied, which starts the 1.3 second delayed fade.
/// </summary>
public class YellowPetal : MonoBehaviour
{
    public ObstacleMasterController obsCtrl;
    Animator anim;
	Rigidbody2D rb2d;
	public ExplosionMain explodeCtrl;
	public GameObject glowingMagenta;
	private bool highPopSnd;

	void Start()
	{
		anim = GetComponent<Animator>();
	    rb2d = GetComponent<Rigidbody2D>();

		Color32 purpleFore = new Color32 (216, 77, 255, 255);

		if(StoreMasterController.piggyPlayer){
			GetComponent<Renderer>().material.color = purpleFore;
		}
		else if(StoreMasterController.regularPlayer || StoreMasterController.robotPlayer){
			GetComponent<Renderer>().material.color = purpleFore;
		}
		else{
			GetComponent<Renderer>().material.color = purpleFore;
		}
	}
	
	void FixedUpdate () {
		rb2d.transform.Rotate (0, 0, Time.deltaTime * -75);
	}

	void Update()
    {
		if (Score.score <= 2 && MasterController.YellowOn) {
			glowingMagenta.SetActive (true);
		} else {
			glowingMagenta.SetActive (false);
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
		if(col.gameObject.tag == "Player" && MasterController.YellowOn == true){
			if(transform.position.y == -1.37f || transform.position.y == 4.62f ){
				explodeCtrl.PetalExplosionGenerate(gameObject);
				MasterController.petalTouched = true;
				Score.score++;
				// In this branch spawnObstacle receives the transform before the 1-unit shift,
				// while the 4.5 branch shifts first.
				obsCtrl.spawnObstacle (transform, 5);
				transform.position += new Vector3 (1 , 0 , 0);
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
			
			// This requests the high pop sound once per petal, and only while MasterController
			// allows it.
			if(MasterController.highPopSndActivate && highPopSnd == false){
				SoundController.highPopActivate = true;
				highPopSnd = true;
			}
		}
	}
}
