/*
 * Cycles the main camera through three views whose index is kept in GameManager. View 0 follows
 * the vehicle through SmoothFollow from cameraTransform1, while 1 and 2 clear the follow target
 * and ride parented to the vehicle at cameraTransform2 or cameraTransform3. Start reapplies the
 * stored index when the scene begins, and each click stores the next index, 0 to 1 to 2 and back
 * to 0, then moves the camera; an index outside 0 to 2 changes nothing.
 */
using UnityEngine;

public class ButtonSwitchCamera : MonoBehaviour {
	/// <summary>
	/// Found once in Start from the object tagged VEHICLE; its mount transforms and cameraTarget
	/// supply every camera pose.
	/// </summary>
	Vehicle vehicle;
	
	void Start() {
		vehicle = GameObject.FindGameObjectWithTag("VEHICLE").GetComponent<Vehicle>();
		
		if(GameManager.Instance) {		
			if (GameManager.Instance.GetCurrentCameraIndex() == 2) {
				Camera.mainCamera.GetComponent<SmoothFollow>().target = null;
				Camera.mainCamera.transform.position = vehicle.cameraTransform3.position;
				Camera.mainCamera.transform.rotation = vehicle.cameraTransform3.rotation;	
				// Assigning transform.parent keeps the world pose, so the camera stays at the
				// mount and then moves with the vehicle.
				Camera.mainCamera.transform.parent = vehicle.transform;
			} else if (GameManager.Instance.GetCurrentCameraIndex() == 1) {
				Camera.mainCamera.GetComponent<SmoothFollow>().target = null;
				Camera.mainCamera.transform.position = vehicle.cameraTransform2.position;
				Camera.mainCamera.transform.rotation = vehicle.cameraTransform2.rotation;
				Camera.mainCamera.transform.parent = vehicle.transform;
			} else if (GameManager.Instance.GetCurrentCameraIndex() == 0) {
				Camera.mainCamera.GetComponent<SmoothFollow>().target = vehicle.cameraTarget.transform;				
				// Unparenting leaves the follow view in world space, no longer carried by the
				// vehicle.
				Camera.mainCamera.transform.parent = null;
				Camera.mainCamera.transform.position = vehicle.cameraTransform1.position;
				Camera.mainCamera.transform.rotation = vehicle.cameraTransform1.rotation;	
			}
		}
	}
	
	void OnClick() {
		if (GameManager.Instance.GetCurrentCameraIndex() == 0) {
			GameManager.Instance.SetCurrentCameraIndex(1);			
			Camera.mainCamera.GetComponent<SmoothFollow>().target = null;
			Camera.mainCamera.transform.position = vehicle.cameraTransform2.position;
			Camera.mainCamera.transform.rotation = vehicle.cameraTransform2.rotation;
			Camera.mainCamera.transform.parent = vehicle.transform;
			
		} else if (GameManager.Instance.GetCurrentCameraIndex() == 1) {
			GameManager.Instance.SetCurrentCameraIndex(2);
			Camera.mainCamera.GetComponent<SmoothFollow>().target = null;
			Camera.mainCamera.transform.parent = vehicle.transform;
			Camera.mainCamera.transform.position = vehicle.cameraTransform3.position;
			Camera.mainCamera.transform.rotation = vehicle.cameraTransform3.rotation;
			
		} else if (GameManager.Instance.GetCurrentCameraIndex() == 2) {
			GameManager.Instance.SetCurrentCameraIndex(0);
			Camera.mainCamera.GetComponent<SmoothFollow>().target = vehicle.cameraTarget.transform;				
			Camera.mainCamera.transform.parent = null;
			Camera.mainCamera.transform.position = vehicle.cameraTransform1.position;
			Camera.mainCamera.transform.rotation = vehicle.cameraTransform1.rotation;
			
		}
	}
}
