/*
 * Once the player has died, swaps the eye sprite to playerDiedEyes and freezes the eye animation.
 */
using UnityEngine;

public class Eyes : MonoBehaviour
{
	public Sprite playerDiedEyes;
	Animator anim;

	void Start()
	{
		anim = GetComponent<Animator>();
	}

	void Update()
    {
		if(MasterController.playerDied){
			GetComponent<SpriteRenderer>().sprite = playerDiedEyes;
			anim.enabled = false;
		}
	}
}
