/*
 * Each frame sets CanFollowTarget when the AISpy-tagged object lies 90 degrees or more from this
 * object's forward direction, that is beside or behind it.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[System.Serializable]
public class AISpyDetect : MonoBehaviour
{
	public Transform target;
	public bool CanFollowTarget;

	public virtual void Awake()
	{
		target = GameObject.FindWithTag("AISpy").transform;
	}

	public virtual void Update()
	{
		Vector3 forward = transform.forward;
		Vector3 toSpy = target.position - transform.position;
		float angle = Vector3.Angle(toSpy, forward);
		if (angle >= 90)
		{
			CanFollowTarget = true;
		}
		else
		{
			CanFollowTarget = false;
		}
	}
}
