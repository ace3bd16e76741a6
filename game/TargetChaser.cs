/*
 * Within 30 units of target, pushes the rigidbody toward it only while outside the target's view
 * cone, with animator speed 1. While seen, it sets speed 0 and zeroes velocity. Farther away it
 * keeps pushing forward and, on roughly one frame in ten, turns to a random heading.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[System.Serializable]
public class TargetChaser : MonoBehaviour
{
	public Transform target;
	public Rigidbody rb;
	public float thrust;
	public bool isOffScreen;
	public int wkSpd;
	public float offscreenDotRange;
	public Animator anim;

	public TargetChaser()
	{
		wkSpd = Animator.StringToHash("animSpeed");
		offscreenDotRange = 0.7f;
	}

	public virtual void Start()
	{
		anim = GetComponent<Animator>();
	}

	public virtual void Update()
	{
		float distance = Vector3.Distance(target.position, transform.position);
		if (distance < 30)
		{
			CheckIfOffScreen();
			if (isOffScreen)
			{
				anim.SetFloat(wkSpd, 1);
				// Uses its own height so the turn is only around the vertical axis.
				transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
				rb.AddForce(transform.forward * thrust);
			}
			else
			{
				anim.SetFloat(wkSpd, 0);
				rb.velocity = Vector3.zero;
			}
		}
		else
		{
			float roll = UnityEngine.Random.value;
			rb.AddForce(transform.forward * thrust);
			if (roll > 0.9f)
			{
				Vector3 turn = new Vector3(0, UnityEngine.Random.Range(-359, 359), 0);
				transform.Rotate(turn);
			}
		}
	}

	public virtual void CheckIfOffScreen()
	{
		Vector3 fwd = target.forward.normalized;
		Vector3 toChaser = (transform.position - target.position).normalized;
		float dot = Vector3.Dot(fwd, toChaser);
		// A dot of 0.7 is about 45 degrees off the target's facing; inside that cone the chaser
		// counts as seen.
		if (dot >= offscreenDotRange)
		{
			isOffScreen = false;
		}
		else
		{
			isOffScreen = true;
		}
	}
}
