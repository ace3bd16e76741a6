/*
 * Moves the object along its own forward axis at MoveSpeed units per second, scaled by frame time.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[System.Serializable]
public class ForwardMover : MonoBehaviour
{
	public int MoveSpeed;

	public ForwardMover()
	{
		MoveSpeed = 4;
	}

	public virtual void Update()
	{
		transform.position = transform.position + transform.forward * MoveSpeed * Time.deltaTime;
	}
}
