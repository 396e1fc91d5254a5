/*
 * On player contact, has obstacleCtrl spawn an obstacle from this transform, then destroys itself.
 */
using UnityEngine;

public class ZoneColliderScript : MonoBehaviour
{
    public ObstacleMasterController obstacleCtrl;
    
	void OnTriggerEnter2D (Collider2D col)
	{
		if(col.gameObject.tag == "Player"){
			obstacleCtrl.spawnObstacle (transform, 5);
			Destroy (gameObject);
		}
	}
}
