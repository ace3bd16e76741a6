/*
 * Stores the cosine of the yaw each frame, converting degrees by dividing by about 57.3 per
 * radian.
 */
using System;
using UnityEngine;

[Serializable]
public class sinTest : MonoBehaviour
{
	public float seenoos;

	public virtual void Update()
	{
		seenoos = Mathf.Cos(transform.eulerAngles.y / 57.295f);
	}
}
