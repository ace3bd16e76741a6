using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[System.Serializable]
public class rainSound : MonoBehaviour
{
	public bool inth;
	public AudioSource moosic;

	// Use this for initialization
	public virtual IEnumerator Start()
	{
		inth = true;
		// Rain starts muted; after 55 seconds it fades in whatever the trigger state.
		yield return new WaitForSeconds(55);
		inth = false;
	}

	// Called when the collider enters the trigger 
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			inth = true;
		}
	}

	// Called when the collider exits the trigger
	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			inth = false;
		}
	}

	public virtual void LateUpdate()
	{
		if (inth)
		{
			// Volume moves a seventh of the remaining gap each frame, e.g. 1 to 0.857 to 0.735, so
			// fade speed follows frame rate.
			moosic.volume += (-moosic.volume + 0) / 7;
		}
		if (!inth)
		{
			moosic.volume += (-moosic.volume + 1) / 7;
		}
	}
}
