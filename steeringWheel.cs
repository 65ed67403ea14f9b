/*
 * Draws a steering-wheel texture near the lower-right corner and turns it with touch input. Update
 * reads the touches to change angle, and OnGUI draws the texture rotated by that angle around its
 * centre. A finger that moves in the right 30% of the screen takes the wheel until it lifts.
 */
using UnityEngine;

[System.Serializable]
public class steeringWheel : MonoBehaviour 
{
	public Texture2D texture;
	public float angle;
	public Vector2 size;
	public Vector2 pos;
	public Rect rect;
	public Vector2 pivot;
	
	public GUITexture clickingArea;
	
	public Vector2 firstPos;
	public int currentFinger;
	public int pressCount;
	
	public Rect topLeft;
	
	public steeringWheel() {
		// The wheel is a square 10% of the screen width wide, so a 1000-pixel-wide screen gives
		// 100 by 100.
		size = new Vector2(Screen.width*0.1f, Screen.width*0.1f);
		pos = new Vector2(0,0);
		topLeft = new Rect(Screen.width/2, Screen.height/2, Screen.width/2,Screen.height/2);
	}
	
	
	public virtual void Start(){
		UpdateSettings();
	}
	
	public virtual void Update(){
		CheckMultiTouch();	
	}
	
	public virtual void UpdateSettings(){
		pos = new Vector2(Screen.width*0.85f, Screen.height*0.85f);
		rect = new Rect(pos.x-size.x*0.5f, pos.y-size.y *0.5f, size.x, size.y);
		// The pivot is the centre of rect, so the wheel turns in place.
		pivot = new Vector2(rect.xMin+rect.width*0.5f,rect.yMin+rect.height*0.5f);
	}
	    
	
	public virtual void CheckMultiTouch() { 
	foreach(Touch touch in Input.touches) {
		if(touch.phase == TouchPhase.Moved) {
				if(touch.position.x > (Screen.width * 0.7f)) {
					// While pressCount is nonzero, other fingers are ignored.
					if(this.pressCount == 0) {
						this.pressCount++;
						this.firstPos = touch.position;
						Debug.Log(touch.fingerId);
						this.currentFinger = touch.fingerId;
					
					}
				}
		}
		if(touch.phase == TouchPhase.Moved) {
			if(touch.fingerId == this.currentFinger && this.pressCount >0) {
				// Each moving frame adds or takes away 5 degrees by side only, not by distance.
				if(touch.position.x > this.firstPos.x) {
					this.angle += 5;
				}
				if(touch.position.x < this.firstPos.x) {
					this.angle -= 5;
				}
			
			}	
			
			
		}
		
		if(touch.phase == TouchPhase.Stationary) {
				if(touch.fingerId == this.currentFinger && this.pressCount >0) {
					// A resting finger becomes the new reference point.
					this.firstPos = touch.position;
				}	
			
		}
		if(touch.phase == TouchPhase.Ended) {
			if(touch.fingerId == this.currentFinger && this.pressCount >0) {
				
				this.pressCount = 0;
				Debug.Log("Its Ended" + this.pressCount);
				this.currentFinger = -1;
			}
		}
			
	}
	
	// With no finger down, the angle moves back 1 degree per frame, so 10 degrees takes ten
	// frames.
	if(this.pressCount ==0) {
		if(this.angle < 0){
			this.angle += 1;
		}
		if(this.angle > 0){
			this.angle -= 1;
		}
		
	}
		if(this.angle > 90) {
		this.angle = 90;
		}
		if(this.angle < -90) {
			this.angle = -90;
		}
	
	}
	
	
	public virtual void OnGUI(){
		var savedMatrix = GUI.matrix;
		GUIUtility.RotateAroundPivot(angle,pivot);
		GUI.DrawTexture(rect,texture);
		// Restoring the matrix keeps the rotation off later GUI drawing.
		GUI.matrix = savedMatrix;
	}
	
}
