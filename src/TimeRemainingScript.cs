/*
 * After the player dies, shows the time until the next free gift once, taking
 * EndScreenController.timeRemaining plus one as minutes.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeRemainingScript : MonoBehaviour {

	Text text;

	bool activateOnce;

	// Use this for initialization
	void Start () 
	{
		text = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (MasterController.playerDied == true && activateOnce == false) 
		{
			long timeRemainingAdded = EndScreenController.timeRemaining + 1;

			// Example: 89 becomes 90 and shows 1H 30M; 59 becomes 60 and shows 1H; 10 becomes 11
			// and shows 11M.
			long convertedToHours = (timeRemainingAdded / 60);
			long convertedToMins = (timeRemainingAdded % 60);

			if (timeRemainingAdded < 60)
			{
				text.text = "FREE GIFT: " + timeRemainingAdded + "M";
			}
			else if (timeRemainingAdded == 60)
			{
				text.text = "FREE GIFT: " + convertedToHours + "H";
			}
			else
			{
				text.text = "FREE GIFT: " + convertedToHours + "H " + convertedToMins + "M";
			}

			activateOnce = true;
		}
	}
}
