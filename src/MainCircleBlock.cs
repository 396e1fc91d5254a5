/*
 * Scrolls this block downward at 20 units per second, wraps it back to y = 0 once it passes y =
 * -6.17, and destroys it when the object tagged TestBGCam is more than 7 units to its right.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainCircleBlock : MonoBehaviour {

	Rigidbody2D rb2d;

	// Use this for initialization
	void Start () 
	{		
		rb2d = GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		rb2d.transform.Translate (Vector3.down * Time.deltaTime * 20);

		if (transform.position.y < -6.17f) 
		{
			rb2d.transform.position = new Vector2 (transform.position.x, 0); 
		}

		GameObject BackgroundCamera = GameObject.FindGameObjectWithTag ("TestBGCam");

		// Example: a block at x = 3 is destroyed once the camera's x exceeds 10.
		if (BackgroundCamera.transform.position.x > transform.position.x + 7) 
		{
			Destroy (this.gameObject);
		}
	}
}
