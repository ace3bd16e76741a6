/*
 * Shows daMenu while the time scale is 0 and hides it at 1. Any other scale leaves it as it is.
 */
using System;
using UnityEngine;

[Serializable]
public class pausemenua : MonoBehaviour
{
	public GameObject daMenu;

	public virtual void LateUpdate()
	{
		if (Time.timeScale == 0)
		{
			daMenu.SetActive(true);
		}
		if (Time.timeScale == 1f)
		{
			daMenu.SetActive(false);
		}
	}

}
