using UnityEngine;

public class CircleSpikesZone : MonoBehaviour
{
	public ObstacleMasterController obstacleCtrl;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Only objects tagged Player trigger the obstacle spawn at this zone and its removal three
	/// seconds later.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "Player")
		{
			obstacleCtrl.spawnObstacle(gameObject.transform, 5f);

			Destroy(gameObject, 3);
		}
	}
}
