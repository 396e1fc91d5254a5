using UnityEngine;
using UnityEngine.UI;

public class ConfirmText : MonoBehaviour
{
	public Text text;
	// Use this for initialization
	void Start ()
	{
		// Replaces any Text assigned in the Inspector with this object's own Text component.
		text = GetComponent<Text> ();

	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
