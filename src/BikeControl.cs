/*
 * Moves its object each frame from throttle and steering values set by other code. Speed is in
 * km/h: it grows with torque, falls by braking and drag, and is clamped to the current gear's
 * limit. Only while the bike is moving does it turn and advance along its facing.
 */
using UnityEngine;

/// <summary>
/// Rides the bike from its throttle and steering inputs; speed is in km/h.
/// </summary>
public class BikeControl : MonoBehaviour {

	[System.Serializable]
	public class BikeSetting {
		public float bikePower = 20f;
		public float shiftPower = 40f;
		public float brakePower = 60f;
		public float drag = 5f;
		public float maxSpeed = 120f;
		public float maxReverseSpeed = 20f;
		public float turnSpeed = 60f;
	}

	public BikeSetting bikeSetting = new BikeSetting();

	public float accelButtons;
	public float steerButtons;
	public bool isBoost;
	public bool isTiltControl;
	public bool isControlWindowEnabled;

	public float speed;
	public float curTorque;
	// 0 is reverse.
	public int currentGear = 1;

	void Update() {
		float accel = 0f;
		float steer = 0f;
		// While the control window is enabled, both inputs stay 0, so speed only decays by drag.
		if (!isControlWindowEnabled) {
			accel = accelButtons;
			steer = isTiltControl ? Input.acceleration.x : steerButtons;
		}

		curTorque = (isBoost && accel > 0f) ? bikeSetting.shiftPower : bikeSetting.bikePower;

		// Throttle against the way the bike rolls brakes it; from standstill it picks the gear.
		float direction = (currentGear == 0) ? -1f : 1f;
		if (speed > 0f && accel * direction < 0f) {
			speed -= bikeSetting.brakePower * Time.deltaTime;
		} else if (accel != 0f) {
			currentGear = (accel > 0f) ? 1 : 0;
			direction = (currentGear == 0) ? -1f : 1f;
			speed += curTorque * Mathf.Abs(accel) * Time.deltaTime;
		}
		float maxSpeed = (currentGear == 0) ? bikeSetting.maxReverseSpeed : bikeSetting.maxSpeed;
		// Drag comes off every frame before the clamp: at timeScale 1 (deltaTime 1/60) with full
		// throttle and bikePower 20, speed gains 20/60 - 5/60 = 0.25 km/h per frame.
		speed = Mathf.Clamp(speed - bikeSetting.drag * Time.deltaTime, 0f, maxSpeed);

		if (speed > 0f) {
			transform.eulerAngles = transform.eulerAngles + new Vector3(0f, steer * bikeSetting.turnSpeed * Time.deltaTime, 0f);
			// Dividing by 3.6 turns km/h into units per second: 36 km/h moves 10 units a second,
			// about 0.167 per frame.
			transform.position = transform.position + transform.rotation * Vector3.forward * (direction * speed / 3.6f * Time.deltaTime);
		}
	}
}
