using UnityEngine;

public class SpikeController : MonoBehaviour
{
	public GameObject spikesGroup;
	float frameCounter;
	float spikesXPos = 7.5f;//spawn distance
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		frameCounter += 1;//adds to the frame count
		// The interval counts frames, not time: at 60 fps this spawns every 3 seconds.
		if (frameCounter % 180 == 0)//when the frame count is a multiple of 180
		{
			// The offset grows before each spawn, so the first group lands 15 units ahead, then
			// 22.5, 30 and so on.
			spikesXPos += 7.5f;

			Instantiate(spikesGroup, new Vector2(transform.position.x + spikesXPos, transform.position.y), Quaternion.identity);//instantiates the spike group ahead of this object

		}//end if


	}//end void Upate
}
