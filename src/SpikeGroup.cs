using UnityEngine;

public class SpikeGroup : MonoBehaviour
{
	void OnCollisionEnter2D(Collision2D col)
	{
		// Only collisions with a SpikeDestroyer-tagged object remove this group.
		if(col.gameObject.tag == "SpikeDestroyer")//checks to see if the tag of the gameobject is "SpikeDestroyer"
		{
			print ("Destroy Wall");
			Destroy (gameObject);//destroys the gameObject
		}
	}
}
