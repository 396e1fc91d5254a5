/*
 * Holds the run's score in the static Score.score, resets it to 0 on Start, and shows it on a Text
 * that starts hidden. After the player dies, it activates the high score object 0.9 seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    Text text;

    public static float score;
    public GameObject highscoreObj;
    // Use this for initialization
    void Start()
    {
        score = 0;
        text = GetComponent<Text>();


        GetComponent<Text>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        text.text = "" + score;

        if (MasterController.playerDied)
        {
            StartCoroutine(scoreMovePos());

        }



    }

    IEnumerator scoreMovePos()
    {
        yield return new WaitForSeconds(0.9f);
        highscoreObj.SetActive(true);
    }



}
