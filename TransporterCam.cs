using UnityEngine;

public class TransporterCam : MonoBehaviour {

	public GameObject targetObj;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		FollowTarget();
	}
	
	void FollowTarget(){
		// At 60 fps t is 0.2, so the camera covers a fifth of the gap each frame.
		transform.position = Vector3.Lerp(transform.position, new Vector3(targetObj.transform.position.x+1, targetObj.transform.position.y, targetObj.transform.position.z), Time.deltaTime*12);
		transform.LookAt(targetObj.transform);
	}
}
