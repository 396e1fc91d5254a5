/*
 * Cycles this object's material colour through light blue, red, magenta and green on a 0.85-second
 * beat. Update sets blue and starts a chain of coroutines in which each step waits, sets its
 * colour and starts the next, so one full cycle takes 3.4 seconds.
 */
using UnityEngine;
using System.Collections;

public class ChangingColorsIndvChars : MonoBehaviour {

	/// <summary>
	/// False until Update has set the starting colour and started the chain; OnDisable clears it so
	/// the next enable begins again from blue.
	/// </summary>
	bool storeActivation;

	// Use this for initialization
	void Start () 
	{
	
	}

	// Update is called once per frame
	void Update () 
	{
		if (storeActivation == false) 
		{
			Color lightBlue = new Color32(79, 226, 255, 255);
			GetComponent<Renderer> ().material.color = lightBlue;

			StartCoroutine(ChangeToRed());

			storeActivation = true;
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
