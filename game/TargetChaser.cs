using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Boo.Lang;
using UnityScript;
using UnityScript.Lang;

[System.Serializable]
public class TargetChaser : MonoBehaviour
{
	public Transform target;
	public Rigidbody rb;
	public float thrust;
	public bool isOffScreen;
	public int wkSpd;
	public float offscreenDotRange;
	public UnityEngine.Animator anim;

	public TargetChaser()
	{
		wkSpd = UnityEngine.Animator.StringToHash(@"animSpeed");
		offscreenDotRange = (float)0.7;
	}

	public virtual void Start()
	{
		anim = ((UnityEngine.Animator)((Component)this).GetComponent<UnityEngine.Animator>());
	}

	public virtual void Update()
	{
		float num = UnityEngine.Vector3.Distance((UnityEngine.Vector3)target.position, ((Component)this).transform.position);
		UnityEngine.Vector3 a = default(UnityEngine.Vector3);
		// Within 30 units it advances only while outside the target's view; farther out it
		// wanders.
		if ((float)num < (float)30)
		{
			CheckIfOffScreen();
			if (isOffScreen)
			{
				anim.SetFloat(wkSpd, (float)1);
				((Component)this).transform.LookAt(new UnityEngine.Vector3((float)target.position.x, (float)((Component)this).transform.position.y, (float)target.position.z));
				rb.AddForce((UnityEngine.Vector3)((UnityEngine.Vector3)((Component)this.transform).transform.forward * thrust));
			}
			else
			{
				anim.SetFloat(wkSpd, (float)0);
				// Zeroing velocity stops it the moment it is seen, cancelling momentum from
				// earlier forces.
				rb.velocity = UnityEngine.Vector3.zero;
			}
		}
		else
		{
			float num2 = UnityEngine.Random.value;
			rb.AddForce((UnityEngine.Vector3)((UnityEngine.Vector3)((Component)this.transform).transform.forward * thrust));
			// Roughly one frame in ten it turns by a random yaw.
			if ((float)num2 > (float)0.9)
			{
				a = new UnityEngine.Vector3((float)0, (float)UnityEngine.Random.Range(-359, 359), (float)0);
				((Component)this).transform.Rotate(a);
			}
		}
	}

	public virtual void CheckIfOffScreen()
	{
		UnityEngine.Vector3 a = (UnityEngine.Vector3)((UnityEngine.Vector3)((Component)this.target).transform.forward).normalized;
		UnityEngine.Vector3 a_2 = (UnityEngine.Vector3)((UnityEngine.Vector3)(((Component)this).transform.position - (UnityEngine.Vector3)target.position)).normalized;
		float num = UnityEngine.Vector3.Dot((UnityEngine.Vector3)a, (UnityEngine.Vector3)a_2);
		// A dot of 0.7 or more means within about 45 degrees of where the target faces, so it
		// counts as seen.
		if ((float)num >= (float)offscreenDotRange)
		{
			isOffScreen = false;
		}
		else
		{
			isOffScreen = true;
		}
	}
}
