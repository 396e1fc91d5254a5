/*
 * A flower that spins every frame and recolors itself to match the active color flag on
 * MasterController. When the player touches it before dying, it plays a petal explosion, sets
 * petalTouched, scores a point and destroys itself. If the player has already died, the touch only
 * requests the high pop sound. Once playerDied is set, its Animstate switches to 1 after a 1.3
 * second wait.
 */
using UnityEngine;
using System.Collections;

public class MegaFlower : MonoBehaviour
{
	public ObstacleMasterController obsCtrl;
    Animator anim;
	public ExplosionMain explodeCtrl;

	void Start()
	{
		anim = GetComponent<Animator>();
	}

	void Update()
    {
    	transform.Rotate (0, 0, Time.deltaTime * -75);

		if(MasterController.playerDied){
			StartCoroutine (PetalFade ());
		}

		// The flags are checked as blue, green, red, then yellow, and the first one set wins. With
		// none set, the material keeps whatever color it last had.
		if(MasterController.BlueOn){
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
		else if(MasterController.GreenOn){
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
		else if(MasterController.RedOn){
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
		else if(MasterController.YellowOn){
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
    }

    IEnumerator PetalFade ()
    {
    	yield return new WaitForSeconds (1.3f);
    	anim.SetInteger ("Animstate", 1);
    }
    
	void OnTriggerEnter2D (Collider2D col)
	{
		// Unlike the single-color petals, this scores on any player touch, whichever color is
		// active.
		if(col.gameObject.tag == "Player"){
			if(!MasterController.playerDied){
			explodeCtrl.PetalExplosionGenerate(gameObject);
			MasterController.petalTouched = true;
			Score.score++;
		    transform.position += new Vector3 (2.5f , 0 , 0);
		    Destroy(gameObject);
			}else{
				SoundController.highPopActivate = true;
			}
		}
	}
}
