/*
 * Moves this object toward the Player-tagged transform, facing it and stepping forward at
 * moveSpeed units per second. Before being spotted it approaches only while the AISpyDetect flag
 * is set, staying beyond safeDistance. Once spotted it closes to closestDistance. Losing health
 * within maxDistance marks it spotted, and moving beyond maxDistance clears that.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[System.Serializable]
public class AI : MonoBehaviour
{
	private int CurDistance;
	public Transform target;
	public AISpyDetect targetScript;
	public int maxDistance;
	public int closestDistance;
	public int safeDistance;
	public int moveSpeed;
	public bool isSpotted;
	public int AIHealth;

	public AI()
	{
		maxDistance = 20;
		closestDistance = 1;
		safeDistance = 4;
		moveSpeed = 4;
		AIHealth = 100;
	}

	public virtual void Start()
	{
		target = GameObject.FindWithTag("Player").transform;
		targetScript = (AISpyDetect)GameObject.Find("Exact name of where the detect script is attached").GetComponent("AISpyDetect");
	}

	public virtual void Update()
	{
		// The cast truncates, so 4.9 becomes 4, which is not above safeDistance 4.
		CurDistance = (int)Vector3.Distance(target.position, transform.position);
		if (!isSpotted)
		{
			if (targetScript.CanFollowTarget)
			{
				if (CurDistance > safeDistance)
				{
					if (CurDistance < maxDistance)
					{
						transform.LookAt(target.position);
						transform.position = transform.position + transform.forward * moveSpeed * Time.deltaTime;
					}
				}
			}
		}
		if (isSpotted)
		{
			if (CurDistance > closestDistance)
			{
				if (CurDistance < maxDistance)
				{
					transform.LookAt(target.position);
					transform.position = transform.position + transform.forward * moveSpeed * Time.deltaTime;
				}
			}
		}
		// This is set after the movement checks, so it changes movement from the next frame.
		if (AIHealth < 100)
		{
			if (CurDistance < maxDistance)
			{
				isSpotted = true;
			}
		}
		if (CurDistance > maxDistance)
		{
			isSpotted = false;
		}
	}
}
