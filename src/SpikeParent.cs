using UnityEngine;

public class SpikeParent : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
		GameObject bg = GameObject.FindGameObjectWithTag("TestBGCam");

		// Removes these spikes once the TestBGCam object is more than 9 units to their right.
		if(bg.transform.position.x > transform.position.x + 9f)//when the cam is past the spikes
		{
			Destroy(gameObject);
		}
	}
}
