/*
 * Loops this object's material colour through blue, red, magenta and green every 0.85 seconds;
 * each coroutine sets its colour and starts the next, so a cycle lasts 3.4 seconds. Update starts
 * the loop once per enable. OnDisable clears that flag and also stops the running chain, so
 * re-enabling starts a single new chain from blue.
 */
using UnityEngine;
using System.Collections;

public class PetalChangingColorTut : MonoBehaviour {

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
		// Stopping the chain here keeps a disabled-then-enabled component from running the old
		// chain alongside the new one.
		StopAllCoroutines ();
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
