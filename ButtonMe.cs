/*
 * Each frame, touches inside this GUI texture ramp a 0–1 press value and raise engine pitch;
 * "R"/"D" buttons set the car's reverse direction.
 */
using UnityEngine;

[System.Serializable]
public class ButtonMe : MonoBehaviour {
	public float leftButtonVal;
	public int currentClick;
	public bool isPress;
	public string isRandD;
	public CarMain CarM;
	public AudioSource accelClip;
	public AudioSource breakClip;

	public virtual void Start () {
	}
	
	public virtual void Update () {
		CheckPress ();
	}

    public virtual void CheckPress()
    {
        for ( int i =0; i < Input.touchCount; i++ )
{
		Rect screenRect = transform.guiTexture.GetScreenRect();
		if(screenRect.Contains(Input.GetTouch(i).position) && Input.GetTouch(i).phase != TouchPhase.Ended){
			// Lerp clamps its input, so each touching frame adds 0.1, capped at 1.
			leftButtonVal = Mathf.Lerp(0,1, leftButtonVal+0.1f);
			currentClick = i;
			
			if(!isPress && breakClip)
				breakClip.Play();
			
			isPress = true;
			if(isRandD == "R")
				CarM.reverseVal = -1;
			if(isRandD == "D")
				CarM.reverseVal = 1;
			if(accelClip)
				accelClip.pitch = 1.5f;
		}
		else if(currentClick == i){
			isPress = false;
			if(accelClip && accelClip.pitch != 1)
				accelClip.pitch = 1f;
		}
		}
		// After release the value falls 0.1 per frame, floored at 0.
		if(isPress == false && leftButtonVal > 0)
			leftButtonVal = Mathf.Lerp(0, 1, leftButtonVal-0.1f);
    }
}
