/*
 * Tints this object's material every frame with the color of whichever character PlayerPrefs marks
 * as selected. It checks the float key for each character in a fixed order and uses the first one
 * stored as 1. If no key matches, it falls back to white.
 */
using UnityEngine;

public class StationaryIndvChars : MonoBehaviour
{
    private bool storeActivation;
    
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // storeActivation is never set true here, so this check always passes and the
        // tint is reapplied each frame.
        if(storeActivation== false){

        // All colors are fully opaque and are rebuilt on each frame before the lookup. To add a
        // character, you need a color here and a branch below.
        Color piggyColor             = new Color32(255,170,228,255);
        Color chameleonColor         = new Color32(183,242,183,255);
        Color owlColor               = new Color32(249,227,156,255);
        Color ninjaColor             = new Color32(248,115,115,255);
        Color robotColor             = new Color32(159,235,255,255);
        Color foxColor               = new Color32(225,146,118,255);
        Color pugColor               = new Color32(173,187,201,255);
        Color tigerColor             = new Color32(244,130,55,255);
        Color bearColor              = new Color32(150,119,94,255);
        Color rainbowColor           = new Color32(255,255,255,255);
        Color birdColor              = new Color32(194,181,155,255);
        Color hippoColor             = new Color32(130,131,135,255);
        Color lionColor              = new Color32(249,182,76,255);
        Color monkeyColor            = new Color32(230,128,34,255);
        // Regular and pirate use the same gray, so these two selections look identical.
        Color regularColor           = new Color32(174,174,174,255);
        Color pirateColor            = new Color32(174,174,174,255);
        Color secondRobotColor       = new Color32(225,226,216,255);

          // The chain returns at the first key equal to 1. If several selections are stored as 1,
          // the earlier entry in this list wins, so the order of the branches matters.
          if(PlayerPrefs.GetFloat("piggyStartSelection") == 1){
            GetComponent<Renderer>().material.color = piggyColor;
        }
        else if(PlayerPrefs.GetFloat("chameleonStartSelection") == 1){
            GetComponent<Renderer>().material.color = chameleonColor;
        }
        else if(PlayerPrefs.GetFloat("owlStartSelection") == 1){
            GetComponent<Renderer>().material.color = owlColor;
        }
        else if(PlayerPrefs.GetFloat("ninjaStartSelection") == 1){
            GetComponent<Renderer>().material.color = ninjaColor;
        }
        else if(PlayerPrefs.GetFloat("robotStartSelection") == 1){
            GetComponent<Renderer>().material.color = robotColor;
        }
        else if(PlayerPrefs.GetFloat("foxStartSelection") == 1){
            GetComponent<Renderer>().material.color = foxColor;
        } 
        else if(PlayerPrefs.GetFloat("pugStartSelection") == 1){
            GetComponent<Renderer>().material.color = pugColor;
        } 
        else if(PlayerPrefs.GetFloat("tigerStartSelection") == 1){
            GetComponent<Renderer>().material.color = tigerColor;
        } 
        else if(PlayerPrefs.GetFloat("bearStartSelection") == 1){
            GetComponent<Renderer>().material.color = bearColor;
        } 
        else if(PlayerPrefs.GetFloat("birdStartSelection") == 1){
            GetComponent<Renderer>().material.color = birdColor;
        } 
        else if(PlayerPrefs.GetFloat("hippoStartSelection") == 1){
            GetComponent<Renderer>().material.color = hippoColor;
        } 
        else if(PlayerPrefs.GetFloat("lionStartSelection") == 1){
            GetComponent<Renderer>().material.color = lionColor;
        } 
        else if(PlayerPrefs.GetFloat("monkeyStartSelection") == 1){
            GetComponent<Renderer>().material.color = monkeyColor;
        } 
        else if(PlayerPrefs.GetFloat("regularStartSelection") == 1){
            GetComponent<Renderer>().material.color = regularColor;
        } 
        else if(PlayerPrefs.GetFloat("pirateStartSelection") == 1){
            GetComponent<Renderer>().material.color = pirateColor;
        } 
        else if(PlayerPrefs.GetFloat("secondRobotStartSelection") == 1){
            GetComponent<Renderer>().material.color = secondRobotColor;
        } 
        else{
            GetComponent<Renderer>().material.color = rainbowColor;
        }
        }
  
    }

    /// <summary>
    /// Resets the flag whenever the object is disabled, so the check in Update starts from false
    /// when it is enabled again.
    /// </summary>
    private void OnDisable(){
        storeActivation = false;
    }
}
