/*
 * Shows the character chosen in saved preferences: on each Update while a flag is false it walks a
 * fixed list of PlayerPrefs keys, one per character, and activates the GameObject paired with the
 * first key whose stored value is 1. Nothing here deactivates any character, so an object switched
 * on stays on. The fields give one scene object per key, and OnDisable resets the flag that gates
 * the walk.
 */
using UnityEngine;
using System.Collections;

public class ChangingColorsTut : MonoBehaviour {
    
	/// <summary>
	/// One scene object per selectable character, assigned in the Inspector and paired in Update
	/// with the PlayerPrefs key of the same prefix; the object for a matched key must be assigned,
	/// since SetActive is called on it directly.
	/// </summary>
	public GameObject robotPlayerObj;
	public GameObject regularPlayerObj;
	public GameObject piggyPlayerObj;
    public GameObject piratePlayerObj;
    public GameObject chameleonPlayerObj;
    public GameObject secondRobotPlayerObj;
    public GameObject pugPlayerObj;
    public GameObject owlPlayerObj;
    public GameObject ninjaPlayerObj;
    public GameObject foxPlayerObj;
    public GameObject pandaPlayerObj;
    public GameObject hippoPlayerObj;
    public GameObject polarBearPlayerObj;
    public GameObject lionPlayerObj;
    public GameObject bearPlayerObj;
    public GameObject birdPlayerObj;
    public GameObject sheepPlayerObj;
    public GameObject huskyPlayerObj;
    public GameObject tigerPlayerObj;
    public GameObject catPlayerObj;
    public GameObject monkeyPlayerObj;
    public GameObject duckPlayerObj;
    public GameObject penguinPlayerObj;


    /// <summary>
    /// Gate for the selection chain in Update; it starts false and OnDisable sets it back to false.
    /// </summary>
    bool storeActivation;

	// Use this for initialization
	void Start () 
	{
	
	}

	// Update is called once per frame
	void Update () 
	{
		// The checks run in a fixed priority order: if several keys hold 1, only the first in this
		// list (robot before regular before piggy and so on) is activated, and if none holds 1
		// nothing changes.
		if (storeActivation == false) 
		{
			// PlayerPrefs.GetFloat returns 0 for a key that has never been saved, so an unset
			// character counts as not selected; only a stored value of exactly 1 matches.
			if (PlayerPrefs.GetFloat ("robotStartSelection") == 1)
			{
				// Activating an object that is already active leaves it as it is, so repeated runs
				// of this chain keep the same character shown.
				robotPlayerObj.SetActive (true);
			}
			else if(PlayerPrefs.GetFloat ("regularStartSelection") == 1)
			{
				regularPlayerObj.SetActive (true);
			}
			else if(PlayerPrefs.GetFloat ("piggyStartSelection") == 1)
			{
				piggyPlayerObj.SetActive (true);
			}
            else if (PlayerPrefs.GetFloat("pirateStartSelection") == 1)
            {
                piratePlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("chameleonStartSelection") == 1)
            {
                chameleonPlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("secondRobotStartSelection") == 1)
            {
                secondRobotPlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("pugStartSelection") == 1)
            {
                pugPlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("owlStartSelection") == 1)
            {
                owlPlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("ninjaStartSelection") == 1)
            {
                ninjaPlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("foxStartSelection") == 1)
            {
                foxPlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("pandaStartSelection") == 1)
            {
                pandaPlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("hippoStartSelection") == 1)
            {
                hippoPlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("polarBearStartSelection") == 1)
            {
                polarBearPlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("lionStartSelection") == 1)
            {
                lionPlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("bearStartSelection") == 1)
            {
                bearPlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("birdStartSelection") == 1)
            {
                birdPlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("sheepStartSelection") == 1)
            {
                sheepPlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("huskyStartSelection") == 1)
            {
                huskyPlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("tigerStartSelection") == 1)
            {
                tigerPlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("catStartSelection") == 1)
            {
                catPlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("monkeyStartSelection") == 1)
            {
                monkeyPlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("duckStartSelection") == 1)
            {
                duckPlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("penguinStartSelection") == 1)
            {
                penguinPlayerObj.SetActive(true);
            }             
        }
	}

	void OnDisable()
	{
		storeActivation = false;
	}

	IEnumerator ChangeToRed()
	{
		yield return new WaitForSeconds (0.85f);

		Color lightRed = new Color32 (246, 70, 70, 255);
		GetComponent<Renderer> ().material.color = lightRed;
		StartCoroutine(ChangeToMagenta());
	}

	IEnumerator ChangeToMagenta()
	{
		yield return new WaitForSeconds (0.85f);

		Color lightMagenta = new Color32 (216, 77, 255, 255);
		GetComponent<Renderer> ().material.color = lightMagenta;
		StartCoroutine(ChangeToGreen());
	}

	IEnumerator ChangeToGreen()
	{
		yield return new WaitForSeconds (0.85f);

		Color lightGreen = new Color32(96, 255, 83, 255);
		GetComponent<Renderer> ().material.color = lightGreen;
		StartCoroutine(ChangeToBlue());
	}

	IEnumerator ChangeToBlue()
	{
		yield return new WaitForSeconds (0.85f);

		Color lightblue = new Color32(79, 226, 255, 255);
		GetComponent<Renderer> ().material.color = lightblue;
		StartCoroutine(ChangeToRed());
	}
}
