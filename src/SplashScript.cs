using UnityEngine;
using System.Collections;

public class SplashScript : MonoBehaviour
{
	public string levelToLoad;
	private AsyncOperation async;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine (DisplayLoadingScreen(levelToLoad));
	}//end void Start
	
	// Update is called once per frame
	void Update ()
	{

	}//end void Update

	IEnumerator DisplayLoadingScreen(string level)
	{
		// Shows the splash for two seconds, then loads levelToLoad in a single synchronous load.
		yield return new WaitForSeconds(2);
		UnityEngine.SceneManagement.SceneManager.LoadScene(level);
	}

}//end class Splash
