/*
 * Shrinks the object to zero, then grows it to 0.01 scale, in 0.4-second iTween steps, repeating
 * forever.
 */
using UnityEngine;
using System.Collections;

public class TweenScaler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	 StartCoroutine( AnimateIT());
	}
	
	
	 IEnumerator  AnimateIT (){
		yield return new WaitForSeconds(0);
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0, "y", 0,"time", 0.4, "delay", 0, "easetype", "easeOutQuint"));
		yield return new WaitForSeconds(0.4f);
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0.01, "y", 0.01,"time", 0.4, "delay", 0, "easetype", "easeOutQuint"));
		yield return new WaitForSeconds(0.4f);
		 // Each cycle starts a fresh coroutine, so the chain runs until the GameObject is
		 // deactivated or destroyed.
		 StartCoroutine( AnimateIT());
	 }
	
	// Update is called once per frame
	void Update () {
	
	}
}
