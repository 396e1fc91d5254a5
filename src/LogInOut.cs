/*
 * Drives a sign-in toggle button whose sprite reflects the SignedIn preference. The button handler
 * updates that preference after it authenticates or signs out.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;


public class LogInOut : MonoBehaviour {

	bool activateOnce;

	public Sprite LogIn;
	public Sprite LogOut;

	Image image;

	// Use this for initialization
	void Start () 
	{
		image = GetComponent<Image> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The sprite is chosen on the first Update after each enable, and OnDisable clears the
		// flag so the choice is read again from the stored preference.
		if (activateOnce == false) 
		{
			if (PlayerPrefs.GetFloat ("SignedIn") == 1) 
			{
				image.sprite = LogOut;
			}
			else 
			{
				image.sprite = LogIn;
			}

			activateOnce = true;
		}
	}

	// Used in OnClick for button
	public void LogInOutBtn()
	{
		// A key that was never saved reads as 0, so a fresh install takes the sign-in path.
		if (PlayerPrefs.GetFloat ("SignedIn") == 0) 
		{
			Social.localUser.Authenticate ((bool success) =>
				{
					if (success) 
					{
						PlayerPrefs.SetFloat ("SignedIn", 1);
						image.sprite = LogOut;
					} else 
					{
						PlayerPrefs.SetFloat ("SignedIn", 0);
						image.sprite = LogIn;
					}
				}
			);
		} 
		else 
		{
			GooglePlayGames.PlayGamesPlatform.Instance.SignOut ();
			PlayerPrefs.SetFloat ("SignedIn", 0);
			image.sprite = LogIn;
		}
	}

	void OnDisable()
	{
		activateOnce = false;
	}
}
