/*
 * Follows the target bike each frame, widening field of view with speed and easing motion blur in
 * while current torque equals the shift power. Pressing C or setting changeCamera steps Switch: 0
 * is a raycast-shortened chase view, and n copies cameraSwitchView[n-1], giving Length+1 views
 * before wrapping.
 */
using UnityEngine;

public class BikeCamera : MonoBehaviour {

	public Transform target;
	public float smooth = 0.3f;
	public float distance = 5.0f;
	public float haight = 5.0f;
	public float Angle = 20.0f;

	public LayerMask lineOfSightMask = 0;

	float yVelocity;
	float xVelocity;
	public static bool changeCamera = false;
	
	public Transform[] cameraSwitchView;
	public GUISkin GUISkin;
	int Switch;
	float backAngle;

	// Update is called once per frame
	void Update () {
		BikeControl controller = target.GetComponent<BikeControl>();
		
		// Speed 200 gives 200/10+60 = 80 degrees, and speeds of 300 and above hit the 90 cap.
		camera.fieldOfView = Mathf.Clamp(controller.speed/10+60 , 60,90);

		if (controller.curTorque== controller.bikeSetting.shiftPower)
		{
			transform.GetComponent<MotionBlur>().blurAmount = Mathf.Lerp(transform.GetComponent<MotionBlur>().blurAmount,0.8f,Time.deltaTime*5);
		}else
		{
			transform.GetComponent<MotionBlur>().blurAmount = Mathf.Lerp(transform.GetComponent<MotionBlur>().blurAmount,0,Time.deltaTime);
		}
	 
	 
		if(Input.GetKeyDown(KeyCode.C)|| changeCamera){
			changeCamera = false;
			Switch ++;
			// Switch may equal Length, which still indexes the last entry as Switch-1.
			if(Switch > cameraSwitchView.Length){
			Switch = 0;
			}
		}
		if(Switch == 0)
		{
			// In gear 0 above speed 2 the chase view swings 180 degrees around the bike.
			if (controller.currentGear == 0 && controller.speed > 2.0f)
			{
				backAngle = 180;
			}else
			{
				backAngle = 0;
			}
			float yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y + backAngle, ref yVelocity, smooth);

			transform.eulerAngles = new Vector3(Angle, yAngle, 0);
			Vector3 castDirection = transform.rotation * -Vector3.forward;
			float actualDistance = AdjustLineOfSight(target.position + new Vector3(0,haight,0), castDirection);
			transform.position = target.position + new Vector3(0,haight,0) + castDirection * actualDistance;

		}else
		{
			transform.position = cameraSwitchView[Switch-1].position;
			transform.rotation = Quaternion.Lerp(transform.rotation,cameraSwitchView[Switch-1].rotation , Time.deltaTime*10);
		}
	
	}



	
	float AdjustLineOfSight(Vector3 target, Vector3 direction) {
		RaycastHit hit;
		// Pulls the camera in to the first masked hit within distance, else keeps the full
		// distance.
		if (Physics.Raycast(target, direction, out hit, distance, lineOfSightMask.value)) {
			return hit.distance;
		} else {
			return distance;
		}
	}
}
