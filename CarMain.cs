using UnityEngine;

public class CarMain : MonoBehaviour {
	// 1 drives forward, -1 in reverse; the pedals (ButtonMe) set it.
	public float reverseVal;
}
