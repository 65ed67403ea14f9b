// Stand-in for the vehicle-physics component that the AI car drives (not that package): it holds the
// four inputs that JAIController sets; no physics.
using UnityEngine;

public class CarControl : MonoBehaviour {
	public float motorInput;
	public int gearInput;
	public float steerInput;
	public float brakeInput;
}
