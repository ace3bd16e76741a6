using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[System.Serializable]
public class WalkAnimation : MonoBehaviour
{
	public Animator anim;
	public int isWalking;
	public int isGrabbing;

	public WalkAnimation()
	{
		// Hashed once so SetBool skips string lookups; these names must match the Animator's
		// parameters.
		isWalking = Animator.StringToHash("walking");
		isGrabbing = Animator.StringToHash("Walkinghand");
	}

	public virtual void Start()
	{
		anim = GetComponent("Animator") as Animator;
	}

	// Called every frame that the collider continues to stay trigger
	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			// Set again on every stay frame; only leaving the trigger clears it.
			anim.SetBool(isWalking, true);
		}
	}

	// Called when the collider exits the trigger
	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			anim.SetBool(isWalking, false);
		}
	}
}
