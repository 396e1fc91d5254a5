/*
 * Draws this renderer on the SuperForeGround sorting layer at order 5.
 */
using UnityEngine;

public class StoreParticles : MonoBehaviour 
{
	void Start()
	{
		gameObject.GetComponent<Renderer>().sortingLayerName = "SuperForeGround";
		gameObject.GetComponent<Renderer>().sortingOrder = 5;
	}

	void Update()
	{

	}
}
