/*
 * Colours the button green with the gem and two-times icons when ActivateGemDouble is 1, and red
 * otherwise. Once the game starts it plays its exit animation and deactivates itself when
 * GemDoublerAwayStationary is reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class GemDoublerButton : MonoBehaviour {
	Animator anim;
	public GameObject noAdText;
	public GameObject gem;
	public GameObject twoTimes;

	void Start () {
		anim = GetComponent<Animator> ();
	}
	
	void Update () {
		if (PlayerPrefs.GetFloat ("ActivateGemDouble") == 1) {
			noAdText.SetActive (false);
			gem.SetActive (true);
			twoTimes.SetActive (true);
			Color lightGreen = new Color32 (64, 158, 45, 255);
			GetComponent<Image> ().color = lightGreen;
		} else {
			Color red = new Color32 (228, 77, 77, 255);
			GetComponent<Image> ().color = red;
		}

		if (MasterController.gameStartActivation) {
			anim.SetInteger ("Animstate", 1);		
		}
		if (anim.GetCurrentAnimatorStateInfo(0).IsName("GemDoublerAwayStationary") == true)
		{
			this.gameObject.SetActive (false);
		}
	}


}
