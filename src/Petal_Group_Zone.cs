/*
 * On player contact, destroys every object tagged DiagonalPetal or OppositeDiag, moves itself 6
 * units right, and passes that moved transform to obstacleCtrl.spawnObstacle. It then destroys
 * itself.
 */
using UnityEngine;

public class Petal_Group_Zone : MonoBehaviour
{
    public ObstacleMasterController obstacleCtrl;
    GameObject[] petals;
    GameObject[] oppPetals;
    
    void Start(){
    }

	void Update ()
    {
    }

	void OnTriggerEnter2D (Collider2D col)
	{
		if(col.gameObject.tag == "Player"){
			petals = GameObject.FindGameObjectsWithTag ("DiagonalPetal");
			foreach (GameObject petal in petals) 
			{
				Destroy(petal.gameObject);
			}

			oppPetals = GameObject.FindGameObjectsWithTag ("OppositeDiag");
			foreach (GameObject petal in oppPetals) 
			{
				Destroy(petal.gameObject);
			}
			transform.position += new Vector3 (6 , 0 , 0);
			obstacleCtrl.spawnObstacle (transform, 5);
			Destroy (gameObject);
		}
	}
}
