/*
 * Destroys this particle object, and its parent when DestroyParent is set, once its ParticleSystem
 * has stopped playing.
 */
using UnityEngine;

public class AutoDestroyParticles : MonoBehaviour 
{
	public bool DestroyParent;
	private ParticleSystem _particleSystem;

	public void Start()
	{
		_particleSystem = GetComponent<ParticleSystem>();
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "VisibleParticles";
	}

	public void Update () 
	{
		// This is checked every frame, and nothing happens while particles are still playing.
		if(_particleSystem.isPlaying)
		{
			return;
		}

		if(transform.parent != null && DestroyParent)
		{
			Destroy(transform.parent.gameObject);
		}

		Destroy(gameObject);
	}
}
