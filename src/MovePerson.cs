/*
 * Moves a passenger by string state. In "pickup" it walks to parent (BusGate if unset), then on
 * arrival is parented to it and set to "inbus". In "dropdown" it walks to a point 5 units along x
 * from parent, then is hidden, unparented, set to "done", and the current level drops by one;
 * other states leave it still.
 */
using UnityEngine;

public class MovePerson : MonoBehaviour {
	public Transform parent;
	public Vector3 targetPos;
	private float speed = 1.8f;
	internal string state = "idle";

	// Use this for initialization
	void Start () {
		if (parent == null) {
			parent = GameObject.Find("BusGate").transform;
		}	
	}
	
	// Update is called once per frame
	// state machine ===> pick-up, stay, drop-down
	void Update () {
		if (state == "pickup") {
			animation.CrossFade("walk");
			transform.LookAt(parent);
			transform.position = Vector3.MoveTowards(transform.position, parent.position, speed * Time.deltaTime);
			// Exact equality works because MoveTowards lands on the target rather than
			// overshooting.
			if (transform.position == parent.position) {
				animation.CrossFade("idle");
				transform.parent = parent.transform;
				state = "inbus";
				targetPos = new Vector3(parent.position.x + 10, parent.position.y, parent.position.z);
			}
		} else if (state == "dropdown"){
			animation.CrossFade("walk");
			Vector3 tempPos = new Vector3(parent.position.x + 5, parent.position.y, parent.position.z);

			transform.LookAt(tempPos);
			transform.position = Vector3.MoveTowards(transform.position, tempPos, speed * Time.deltaTime);
			if (transform.position == tempPos) {
				animation.CrossFade("idle");
				transform.gameObject.SetActive(false);
				transform.parent = null;
				state = "done";
				GameManager.Instance.SetCurrentLevel(GameManager.Instance.GetCurrentLevel() - 1);
			}
		}
	}

	public void setState(string s) {
		state = s;
	}

	public string getState() {
		return state;
	}
}
