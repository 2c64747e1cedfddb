// Stand-ins for two of Unity's standard-asset scripts: the MotionBlur image effect and the
// SmoothFollow camera script. They hold the fields the game sets; nothing is rendered.
using UnityEngine;

public class MotionBlur : MonoBehaviour {
	public float blurAmount;
}

public class SmoothFollow : MonoBehaviour {
	public Transform target;
}
