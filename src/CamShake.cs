using UnityEngine;

public class CamShake : MonoBehaviour {
	public Transform camTransform;
	public float shakeDuration;
	public float shakeAmount = 0.35f;
	public float decreaseFactor = 1;

	Vector3 originalPos;

	void Awake()
	{
		if (camTransform == null)
		{
			camTransform = GetComponent<Transform>();
		}
	}

	void Start(){
		
	}

	void OnEnable()
	{
	}

	void Update()
	{
		// The rest position is read only while idle (the else below sets 0), so the camera springs
		// back to it after a shake.
		if (shakeDuration == 0)
		{
			originalPos = camTransform.localPosition;
		}
		if (shakeCamActivation) {
			// Setting the static flag restarts a 0.3 s shake, scaled by decreaseFactor; if the
			// flag is set again, the full time starts over.
			shakeDuration = .3f;
			shakeCamActivation = false;
		}

		if (shakeDuration > 0)
		{
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

			shakeDuration -= Time.deltaTime * decreaseFactor;
		}
		else
		{
			shakeDuration = 0f;
			camTransform.localPosition = originalPos;
		}
	}

	public static bool shakeCamActivation = false;
}
