/*
 * Mute toggle backed by the VolumeControl preference, where 0 means sound on and 1 means muted.
 * Update applies the stored state to AudioListener.volume and the button animation once per
 * enable. volumeControl flips the state, saves it, and plays the click.
 */
using UnityEngine;

public class VolumeButton : MonoBehaviour {
    Animator anim;
    bool activateVolume;

    AudioSource audSource;
	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
        audSource = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {
        if (!activateVolume)
        {
            // A key that was never stored reads 0, so sound starts on.
            if (PlayerPrefs.GetFloat("VolumeControl") == 0)
            {
                AudioListener.volume = 1f;//it is on by default
                anim.SetInteger("Animstate", 2);
            }

            else
            {
                anim.SetInteger("Animstate", 1);
                AudioListener.volume = 0f;   
            }

            activateVolume = true;
            

        }
	}
    public void volumeControl()
    {
        // The toggle reads the live listener volume rather than the preference.
        if (AudioListener.volume == 0)
        {
           
            anim.SetInteger("Animstate", 2);
            AudioListener.volume = 1f;//it is on by default
            PlayerPrefs.SetFloat("VolumeControl", 0);
            audSource.Play();
        }

        else
        {
            anim.SetInteger("Animstate", 1);
            AudioListener.volume = 0f;
           
            PlayerPrefs.SetFloat("VolumeControl", 1);
            audSource.Play();
        }
    }

    void OnDisable()
    {
        // Clearing the flag makes the next enable reapply the stored setting.
        activateVolume = false;
    }

    
}
