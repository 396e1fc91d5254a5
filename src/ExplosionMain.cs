/*
 * Spawns one of three explosion prefabs at a given object's position, with no rotation; the
 * spawned copy is not kept here.
 */
using UnityEngine;

public class ExplosionMain : MonoBehaviour {

    public GameObject gemExplosion;
    public GameObject petalExplosion;
    public GameObject colorExplosion;


    // Use this for initialization
    void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    public void GemExplosionGenerate(GameObject element)
    {
        // The Vector2 widens to a Vector3 with z = 0, so the effect takes the element's x and y
        // but sits on the z = 0 plane whatever the element's depth.
        Instantiate(gemExplosion, new Vector2(element.transform.position.x, element.transform.position.y), Quaternion.identity);
    }

    public void PetalExplosionGenerate(GameObject Element)
    {
        Instantiate(petalExplosion, new Vector2(Element.transform.position.x, Element.transform.position.y), Quaternion.identity);
    }

    public void ColorfulExplosionGenerate(GameObject element)
    {
        Instantiate(colorExplosion, new Vector2(element.transform.position.x, element.transform.position.y), Quaternion.identity);
    }

}
