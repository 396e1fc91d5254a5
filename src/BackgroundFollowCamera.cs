/*
 * Keeps this object's x and y on the first Camera found when enabled, in edit mode too, while its
 * own z depth stays fixed.
 */
using UnityEngine;

[ExecuteInEditMode]
public class BackgroundFollowCamera : MonoBehaviour {

	private Camera _cameraController;

	private void OnEnable()
	{
		_cameraController = FindObjectOfType<Camera>();
	}

	private void Update()
	{
		if (_cameraController == null)
		{
			return;
		}

		transform.position = new Vector3(_cameraController.transform.position.x, _cameraController.transform.position.y, transform.position.z);
	}

}
