/*
 * Each frame, sets the particle start color from MasterController's flags, checking blue, green,
 * red and yellow in that order, and falls back to grey when none is set.
 */
using UnityEngine;

public class PetalParticles : MonoBehaviour
{
	void Start()
	{

	}

	void Update()
	{
		if(MasterController.BlueOn){
			GetComponent<ParticleSystem>().startColor = new Color32 (28, 133, 255, 255);
		}
		else if(MasterController.GreenOn){
			GetComponent<ParticleSystem>().startColor = new Color32 (53, 167, 32, 255);
		}
		else if(MasterController.RedOn){
			GetComponent<ParticleSystem>().startColor = new Color32 (221, 59, 59, 255);
		}
		else if(MasterController.YellowOn){
			GetComponent<ParticleSystem>().startColor = new Color32 (161, 60, 148, 255);
		}else{
			GetComponent<ParticleSystem>().startColor = new Color32 (154, 154, 154, 255);
		}			
	}
}
