/*
 * Keeps a TextMesh label showing how many gems a pickup is currently worth. The label is
 * recomputed every frame from Score.score and the ActivateGemDouble preference. Its bands and
 * amounts match the additions in Gem.OnCollisionEnter2D, so editing one table without the other
 * makes the label disagree with what is awarded.
 */
using UnityEngine;

public class GemTextMesh : MonoBehaviour {

    TextMesh textMesh;
	// Use this for initialization
	void Start () {
        // Requires a TextMesh on the same GameObject; Update writes to it every frame.
        textMesh = GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
        // Each band includes its top bound and also covers a score of 0, so the label reads +1 at
        // the start of a run. Example: a score of 47 falls in the 40 to 50 band and gives +5, or
        // +10 when ActivateGemDouble is 1.
        if (Score.score <= 10)
        {
            // The preference is read from PlayerPrefs every frame rather than cached, so a change
            // shows up on the next frame.
            if (PlayerPrefs.GetFloat("ActivateGemDouble") == 1)
            {
                textMesh.text = "+2";
            }

            else
            {
                textMesh.text = "+1";
            }

            
        }

        else if(Score.score > 10 && Score.score <= 20)
        {
            if (PlayerPrefs.GetFloat("ActivateGemDouble") == 1)
            {
                textMesh.text = "+4";
            }

            else
            {
                textMesh.text = "+2";
            }
        }

        else if (Score.score > 20 && Score.score <= 30)
        {
            if (PlayerPrefs.GetFloat("ActivateGemDouble") == 1)
            {
                textMesh.text = "+6";
            }

            else
            {
                textMesh.text = "+3";
            }
        }

        else if (Score.score > 30 && Score.score <= 40)
        {
            if (PlayerPrefs.GetFloat("ActivateGemDouble") == 1)
            {
                textMesh.text = "+8";
            }

            else
            {
                textMesh.text = "+4";
            }
        }

        else if (Score.score > 40 && Score.score <= 50)
        {
            if (PlayerPrefs.GetFloat("ActivateGemDouble") == 1)
            {
                textMesh.text = "+10";
            }

            else
            {
                textMesh.text = "+5";
            }
        }

        else if (Score.score > 50 && Score.score <= 60)
        {
            if (PlayerPrefs.GetFloat("ActivateGemDouble") == 1)
            {
                textMesh.text = "+12";
            }

            else
            {
                textMesh.text = "+6";
            }
        }

        else if (Score.score > 60 && Score.score <= 70)
        {
            if (PlayerPrefs.GetFloat("ActivateGemDouble") == 1)
            {
                textMesh.text = "+14";
            }

            else
            {
                textMesh.text = "+7";
            }
        }

        else if (Score.score > 70 && Score.score <= 80)
        {
            if (PlayerPrefs.GetFloat("ActivateGemDouble") == 1)
            {
                textMesh.text = "+16";
            }

            else
            {
                textMesh.text = "+8";
            }
        }

        else if (Score.score > 80 && Score.score <= 90)
        {
            if (PlayerPrefs.GetFloat("ActivateGemDouble") == 1)
            {
                textMesh.text = "+18";
            }

            else
            {
                textMesh.text = "+9";
            }
        }

        else if (Score.score > 90)
        {
            // From here on the value no longer grows: +10, or +20 doubled.
            if (PlayerPrefs.GetFloat("ActivateGemDouble") == 1)
            {
                textMesh.text = "+20";
            }

            else
            {
                textMesh.text = "+10";
            }
        }
	}
}
