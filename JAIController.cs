/*
 * Drives a CarControl by setting its motor, gear, brake and steer inputs from coroutines. Every
 * frame, unless a turn or a hit reaction is running, Update launches three raycast checks, one
 * from each probe object. The first probe starts a timed turn when its ray meets an object named
 * IfTurnRight. Otherwise a hit on any probe stops or briefly steers the car. Each hit reaction
 * cancels invokes, stops all coroutines and restarts the drive/coast cycle, which alternates one
 * second of throttle with four seconds of coasting. The takingTurn and hit flags are shared by
 * every coroutine and gate Update.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class JAIController : MonoBehaviour
{
	public CarControl m_Car;
	public bool takingTurn;
	public GameObject rayObj;
	public GameObject rayObj2;
	public GameObject rayObj3;
	public bool hit;
	public virtual void Start()
	{
	}

	public virtual IEnumerator ApplyAccel()
	{
		m_Car.brakeInput = 0f;
		m_Car.motorInput = 1f;
		m_Car.gearInput = 1;
		yield return new WaitForSeconds(1f);
		m_Car.motorInput = 0f;
		m_Car.gearInput = 0;
		yield return new WaitForSeconds(4f);
		// After five seconds (one driving, four coasting), control passes to ApplyAccel2.
		StartCoroutine(ApplyAccel2());
	}

	public virtual IEnumerator TakeTurn()
	{
		takingTurn = true;
		m_Car.motorInput = 1f;
		m_Car.gearInput = 1;
		m_Car.steerInput = 2f;
		yield return new WaitForSeconds(2);
		m_Car.steerInput = 0f;
		takingTurn = false;
	}

	public virtual IEnumerator ApplyAccel2()
	{
		m_Car.motorInput = 1f;
		m_Car.gearInput = 1;
		yield return new WaitForSeconds(1f);
		m_Car.motorInput = 0f;
		m_Car.gearInput = 0;
		yield return new WaitForSeconds(4f);
		m_Car.motorInput = 1f;
		m_Car.gearInput = 1;
		Invoke("ApplyAccel", 0.1f);
	}

	public virtual IEnumerator CheckRay(GameObject rayO)
	{
		Vector3 forward = rayO.transform.TransformDirection(Vector3.forward) * 10;
		Debug.DrawRay(rayO.transform.position, forward, Color.green);
		RaycastHit rayHit;
		if (Physics.Raycast(rayO.transform.position, forward, out rayHit, 10f))
		{
			if (rayHit.transform.name == "IfTurnRight")
			{
				Debug.Log("Maing Turns");
				takingTurn = true;
				StartCoroutine(TakeTurn());
			}
			// takingTurn was just set when the target is IfTurnRight, so this block runs only for
			// other objects within 10 units.
			if (!takingTurn)
			{
				hit = true;
				// A second cast with a 3-unit range means only a close obstacle also gets full
				// brake; farther ones just lose throttle.
				if (Physics.Raycast(rayO.transform.position, forward, 3f))
				{
					m_Car.motorInput = 0f;
					m_Car.gearInput = 0;
					m_Car.brakeInput = 1f;
				}
				m_Car.motorInput = 0f;
				m_Car.gearInput = 0;
				m_Car.steerInput = 0f;
				Debug.Log("Stopbyfront");
				yield return new WaitForSeconds(3f);
				m_Car.steerInput = 0f;
				// Clearing hit before restarting lets Update launch new checks next frame.
				hit = false;
				CancelInvoke();
				StopAllCoroutines();
				StartCoroutine(ApplyAccel());
			}
		}
	}

	public virtual IEnumerator CheckRay2(GameObject rayO)
	{
		Vector3 forward = rayO.transform.TransformDirection(Vector3.forward) * 10;
		Debug.DrawRay(rayO.transform.position, forward, Color.green);
		// Checking hit here lets only the first probe to detect something react, because hit is
		// set at once.
		if (Physics.Raycast(rayO.transform.position, forward, 10f) && !takingTurn && !hit)
		{
			hit = true;
			print("There is something in front of the object!");
			if (Physics.Raycast(rayO.transform.position, forward, 3f))
			{
				m_Car.motorInput = 0f;
				m_Car.gearInput = 0;
				m_Car.brakeInput = 1f;
			}
			m_Car.steerInput = 1f;
			yield return new WaitForSeconds(0.25f);
			m_Car.steerInput = 0f;
			hit = false;
			CancelInvoke();
			StopAllCoroutines();
			StartCoroutine(ApplyAccel());
		}
	}

	public virtual IEnumerator CheckRay3(GameObject rayO)
	{
		Vector3 forward = rayO.transform.TransformDirection(Vector3.forward) * 10;
		Debug.DrawRay(rayO.transform.position, forward, Color.green);
		if (Physics.Raycast(rayO.transform.position, forward, 10f) && !takingTurn && !hit)
		{
			hit = true;
			print("There is something in front of the object!");
			if (Physics.Raycast(rayO.transform.position, forward, 3f))
			{
				m_Car.motorInput = 0f;
				m_Car.gearInput = 0;
				m_Car.brakeInput = 1f;
			}
			// Mirrors CheckRay2 but steers the opposite way for 0.25 seconds.
			m_Car.steerInput = -1f;
			yield return new WaitForSeconds(0.25f);
			m_Car.steerInput = 0f;
			hit = false;
			CancelInvoke();
			StopAllCoroutines();
			StartCoroutine(ApplyAccel());
		}
	}

	/// <summary>
	/// This starts all three ray checks every frame unless a turn or a reaction to a hit is
	/// underway; a reaction holds hit until it hands over to a new drive/coast cycle.
	/// </summary>
	public virtual void Update()
	{
		if (takingTurn || hit)
		{
			return;
		}
		StartCoroutine(CheckRay(rayObj));
		StartCoroutine(CheckRay2(rayObj2));
		StartCoroutine(CheckRay3(rayObj3));
	}
}
