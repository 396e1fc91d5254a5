/*
 * Keeps one static flag per store character and closes the confirmation box in one of two ways.
 * Confirmation hides the box, calls the matching purchase method on storeCtrl for the first flag
 * that is true, and clears only that flag. Rejection hides the box, clears
 * BackButton.confirmationBox, sets the gem counter text back to black, raises the pitch-down sound
 * flag and clears every flag.
 */
using UnityEngine;

public class ConfirmationMasterController : MonoBehaviour
{
	public StoreMasterController storeCtrl;
	public GameObject confirmationBoxObj;
	/// <summary>
	/// These are static, so every instance of this class and any script that names the class share
	/// one set of flags.
	/// </summary>
	public static bool piggyConfirm;
	public static bool pirateConfirm;
	public static bool chameleonConfirm;
	public static bool secondRobotConfirm;
	public static bool pugConfirm;
	public static bool owlConfirm;
	public static bool mrRobotConfirm;
	public static bool NinjaConfirm;
	public static bool foxConfirm;
	public static bool pandaConfirm;
	public static bool hippoConfirm;
	public static bool polarBearConfirm;
	public static bool lionConfirm;
	public static bool bearConfirm;
	public static bool birdConfirm;
	public static bool sheepConfirm;
	public static bool huskyConfirm;
	public static bool tigerConfirm;
	public static bool catConfirm;
	public static bool monkeyConfirm;
	public static bool duckConfirm;
	public static bool penguinConfirm;

	/// <summary>
	/// Only its text color is changed here, and both closing paths set it to black.
	/// </summary>
	public GemMasterControl gemCounter;
	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Sets SoundController.pitchDownSndActivate, which SoundController's Update polls each frame;
	/// it plays the pitch-down clip once and then clears the flag itself.
	/// </summary>
	public void Rejection()
	{
		BackButton.confirmationBox = false;
		confirmationBoxObj.SetActive (false);
		gemCounter.text.color = Color.black;
		SoundController.pitchDownSndActivate = true;
		// Clearing every flag, not just one, leaves nothing for a later Confirmation call to buy
		// until a flag is set true again.
		piggyConfirm = false;
		pirateConfirm = false;
		chameleonConfirm = false;
		secondRobotConfirm = false;
		pugConfirm = false;
		owlConfirm = false;
		mrRobotConfirm = false;
		NinjaConfirm = false;
		foxConfirm = false;
		hippoConfirm = false;
		pandaConfirm = false;
		polarBearConfirm = false;
		lionConfirm = false;
		bearConfirm = false;
		birdConfirm = false;
		sheepConfirm = false;
		huskyConfirm = false;
		tigerConfirm = false;
		catConfirm = false;
		monkeyConfirm = false;
		duckConfirm = false;
		penguinConfirm = false;
	}//end void
	/// <summary>
	/// Checks the flags in a fixed order, from piggy through penguin, and acts on the first true
	/// one only. If pugConfirm and owlConfirm were both true, only buyPug runs, and owlConfirm
	/// stays true for the next call. With no flag set, the only effect is that the box is hidden.
	/// </summary>
	public void Confirmation()
	{
		confirmationBoxObj.SetActive(false);
		if (piggyConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buyPiggy();
			// Clearing the flag after the buy stops a later Confirmation call from repeating this
			// purchase; each branch below follows the same pattern.
			piggyConfirm = false;
		}//end if
		else if (pirateConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buyPirate();
			pirateConfirm = false;
		}//end if
		else if (chameleonConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buyChameleon();
			chameleonConfirm = false;
		}//end if
		else if (secondRobotConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buySecondRobot ();
			secondRobotConfirm = false;
		}//end if
		else if (pugConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buyPug ();
			pugConfirm = false;
		}//end if
		else if (owlConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buyOwl ();
			owlConfirm = false;
		}//end if
		else if (mrRobotConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buyRobot ();
			mrRobotConfirm = false;
		}//end if
		else if (NinjaConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buyNinja ();
			NinjaConfirm = false;
		}//end if
		else if (foxConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buyFox ();
			foxConfirm = false;
		}//end if
		else if (pandaConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buyPanda ();
			pandaConfirm = false;
		}//end if
		else if (hippoConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buyHippo ();
			hippoConfirm = false;
		}//end if
		else if (polarBearConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buyPolarBear ();
			polarBearConfirm = false;
		}//end if
		else if (lionConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buyLion ();
			lionConfirm = false;
		}//end if
		else if (bearConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buyBear ();
			bearConfirm = false;
		}//end if
		else if (birdConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buyBird ();
			birdConfirm = false;
		}//end if
		else if (sheepConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buySheep ();
			sheepConfirm = false;
		}//end if
		else if (huskyConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buyHusky ();
			huskyConfirm = false;
		}//end if
		else if (tigerConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buyTiger ();
			tigerConfirm = false;
		}//end if
		else if (catConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buyCat ();
			catConfirm = false;
		}//end if
		else if (monkeyConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buyMonkey ();
			monkeyConfirm = false;
		}//end if
		else if (duckConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buyDuck ();
			duckConfirm = false;
		}//end if
		else if (penguinConfirm == true) 
		{
			gemCounter.text.color = Color.black;
			storeCtrl.buyPenguin ();
			penguinConfirm = false;
		}//end if
	}//end void Confirmation
}
