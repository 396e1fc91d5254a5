/*
 * Shows the saved character choice in a scene where tutorial figures are tagged
 * TutorialStationary. On the first Update after each enable it hides every active tagged object,
 * then activates the object paired with the first PlayerPrefs key whose value is 1, then sets a
 * flag so the work is not repeated. OnDisable clears that flag, so the next enable does the
 * hide-and-show again.
 */
using UnityEngine;

public class CharacterStationary : MonoBehaviour {

    /// <summary>
    /// One scene object per selectable character, assigned in the Inspector; the object for the
    /// matched key must be assigned, since SetActive is called on it directly.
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

    bool storeActivation;
    bool turnOff;

    /// <summary>
    /// Refilled by the tag search each time the selection runs, so it holds only the objects found
    /// in the latest run.
    /// </summary>
    GameObject[] tutPlayer;


    // Use this for initialization
    void Start () 
    {
        // Makes the selection run on the first Update after start.
        storeActivation = false;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (storeActivation == false)
        {
            // FindGameObjectsWithTag returns only active objects, so characters that are already
            // hidden are skipped; hiding comes before the selection chain so that a chosen
            // character carrying this tag ends up active rather than being switched off
            // afterwards.
            tutPlayer = GameObject.FindGameObjectsWithTag("TutorialStationary");

            foreach (GameObject gameObj in tutPlayer)
            {
                gameObj.SetActive (false);
            }

            // The first key in this fixed order whose saved float equals exactly 1 wins; keys
            // never saved read as 0, and with no match the tagged objects found above stay hidden.
            if (PlayerPrefs.GetFloat("robotStartSelection") == 1)
            {
                robotPlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("regularStartSelection") == 1)
            {
                regularPlayerObj.SetActive(true);
            }
            else if (PlayerPrefs.GetFloat("piggyStartSelection") == 1)
            {
                piggyPlayerObj.SetActive(true);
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

            // Set only after both steps, so the hide-and-show runs once per enable rather than
            // every frame.
            storeActivation = true;
        }
    }

    void OnDisable()
    {
        // Re-arms the selection, so re-enabling the component hides the tagged objects again and
        // applies the saved choice, picking up any change made while it was off.
        storeActivation = false;
    }
}
