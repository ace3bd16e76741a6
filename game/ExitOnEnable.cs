/*
 * Quits the application as soon as this object is enabled, printing a log line first.
 */
using System;
using UnityEngine;

[Serializable]
public class ExitOnEnable : MonoBehaviour
{
	public virtual void OnEnable()
	{
		print("Exiting");
		Application.Quit();
	}

}
