using System;
using UnityEngine;

[Serializable]
public class shpeedoomitir : MonoBehaviour
{
	public Vector3 previousPosition;

	public float curSpeed;

	public virtual void Update()
	{
		Vector3 move = transform.position - previousPosition;
		// Smoothing: each frame moves speed 1/6 of the way toward the measured units per second.
		// A paused frame (delta time 0) leaves the speed as it was.
		if (Time.deltaTime > 0)
			curSpeed += (-curSpeed + move.magnitude / Time.deltaTime) / 6;
		previousPosition = transform.position;
		// The needle turns 3 degrees per unit/second, so 20 gives 60 degrees.
		float angle = curSpeed * 3;
		Vector3 eulerAngles = transform.eulerAngles;
		eulerAngles.z = angle;
		transform.eulerAngles = eulerAngles;
	}
}
