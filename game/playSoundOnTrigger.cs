/*
 * Plays the AudioSource the first time a Player-tagged collider enters; didThat blocks later
 * entries.
 */
using System;
using UnityEngine;

[Serializable]
public class playSoundOnTrigger : MonoBehaviour
{
	public bool didThat;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" && !didThat)
		{
			didThat = true;
			GetComponent<AudioSource>().Play();
		}
	}
}
