using UnityEngine;

/// <summary>
/// The bus: its camera mounts and the point the following camera aims at.
/// </summary>
public class Vehicle : MonoBehaviour {
	public Transform cameraTransform1;
	public Transform cameraTransform2;
	public Transform cameraTransform3;
	public Transform cameraTarget;
}
