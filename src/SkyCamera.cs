using UnityEngine;

/// <summary>
/// Copies only rotation and field of view from the main camera, never position, so the sky stays
/// centred on this camera.
/// </summary>
public class SkyCamera : MonoBehaviour {
	
	private Camera mainCamera;
	private Transform cameraTransform;
	
	// Use this for initialization
	void Start () {
		//Get a reference to the camera
		mainCamera = Camera.main;
		// Camera.main is read once; a main camera swapped later is not followed.
		cameraTransform = mainCamera.transform;
	}
	
	// Update is called once per frame
	void Update () {
		//Set the sky camera transform to match the main camera, ensuring, the rotation of the environment matches the rotation of the main player camera
		this.transform.rotation = cameraTransform.rotation;
		//Set the camera field of view to match the main player camera
		this.camera.fieldOfView = mainCamera.fieldOfView;
	}
}
