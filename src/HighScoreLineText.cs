using UnityEngine;

/// <summary>
/// Draws this text on the SuperForeGround sorting layer so it sits above the other sprites.
/// </summary>
public class HighScoreLineText : MonoBehaviour {


	// Use this for initialization
	void Start () {
        GetComponent<Renderer>().sortingLayerName = "SuperForeGround";
        GetComponent<Renderer> ().sortingOrder = 5;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
