/*
 * On each left mouse press, spawns the blue, red, green and yellow petal prefabs at x = 0, each on
 * a different height picked at random.
 */
using UnityEngine;

public class VerticalPetals : MonoBehaviour
{
	public GameObject bluePetalPrefab;
	public GameObject greenPetalPrefab;
	public GameObject redPetalPrefab;
	public GameObject yellowPetalPrefab;

	private bool activateOnce;

	void Start()
	{
	}

	void Update()
    {
		// The press sets activateOnce and the same frame consumes it, so each press spawns exactly
		// one batch.
		if (Input.GetMouseButtonDown (0)) {
			activateOnce = true;
		}
		if(activateOnce){
			randomizeVerticalPetals();
			activateOnce = false;
		}
    }

	void randomizeVerticalPetals()
	{
		float petalSpot1, petalSpot2, petalSpot3, petalSpot4;
		float[] petalOptions = new float[]{-2.5f, 2.5f, 0, 5};
		petalSpot1 = petalOptions[Random.Range(0, petalOptions.Length)];
		// Each later spot is redrawn until it differs from all earlier ones. With four options and
		// four spots, the result is a random ordering, such as 2.5, 0, -2.5, 5.
		do {
			petalSpot2 = petalOptions[Random.Range(0, petalOptions.Length)];
		} while (petalSpot2 == petalSpot1);
		do {
			petalSpot3 = petalOptions[Random.Range(0, petalOptions.Length)];
		} while (petalSpot3 == petalSpot1 || petalSpot3 == petalSpot2);
		do {
			petalSpot4 = petalOptions[Random.Range(0, petalOptions.Length)];
		} while (petalSpot4 == petalSpot1 || petalSpot4 == petalSpot2 || petalSpot4 == petalSpot3);
		Instantiate (bluePetalPrefab, new Vector2 (0, petalSpot1), Quaternion.identity);
		Instantiate (redPetalPrefab, new Vector2 (0, petalSpot2), Quaternion.identity);
		Instantiate (greenPetalPrefab, new Vector2 (0, petalSpot3), Quaternion.identity);
		Instantiate (yellowPetalPrefab, new Vector2 (0, petalSpot4), Quaternion.identity);
	}
}
