using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class NextRewardText : MonoBehaviour {

	Text text;



	// Use this for initialization
	void Start () 
	{
		text = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// This starts a new coroutine every frame while the player is dead; each one writes the
		// same text after 2.5 seconds.
		if (MasterController.playerDied == true) 
		{
			StartCoroutine (revealText());
		}
	}

	IEnumerator revealText()
	{
		yield return new WaitForSeconds (2.5f);

		// One minute is added so a partial minute left shows as a whole one, e.g. 59 becomes 60
		// and shows "1 HOUR".
		long timeRemainingadded = EndScreenController.timeRemaining + 1;

		// Rounded up to whole hours as well, so 90 minutes shows "2 HOURS".
		long convertedToHours = (timeRemainingadded + 59) / 60;

		if (timeRemainingadded < 60)
		{
			text.text = "NEXT PRIZE IN " + timeRemainingadded + " MINUTES";
		}
		else if (timeRemainingadded == 60)
		{
			text.text = "NEXT PRIZE IN " + convertedToHours + " HOUR";
		}
		else
		{
			text.text = "NEXT PRIZE IN " + convertedToHours + " HOURS";
		}

	}
}
