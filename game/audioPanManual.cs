/*
 * After all Update calls each frame, copies the local Euler angles of trans into a public field.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[System.Serializable]
public class audioPanManual : MonoBehaviour
{
	public UnityEngine.GameObject trans;
	public Vector3 LocalEulerAngles;

	public virtual void LateUpdate()
	{
		LocalEulerAngles = trans.transform.localEulerAngles;
	}
}
