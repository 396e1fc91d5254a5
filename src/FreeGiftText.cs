/*
 * Picks a random free-gift amount once, shows it in this Text and publishes it through the static
 * freeGiftAmount.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeGiftText : MonoBehaviour {

	Text text;

	bool activateRandomOnce; 
	float randomAmount;

	public static float freeGiftAmount;

	// Use this for initialization
	void Start () 
	{
		text = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (activateRandomOnce == false) 
		{
			// With int arguments Random.Range excludes the maximum, so this yields 1 to 4, mapped
			// to 120, 150, 180 or 200.
			randomAmount = Random.Range (1, 5);

			if (randomAmount == 1)
			{
				text.text = "" + 120;
				freeGiftAmount = 120;
			} 
			else if (randomAmount == 2)
			{
				text.text = "" + 150;
				freeGiftAmount = 150;
			}
			else if (randomAmount == 3)
			{
				text.text = "" + 180;
				freeGiftAmount = 180;
			}
			else if (randomAmount == 4)
			{
				text.text = "" + 200;
				freeGiftAmount = 200;
			}

			activateRandomOnce = true;
		}
	}
}
