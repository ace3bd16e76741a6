/*
 * Three seconds after start, plays this object's AudioSource and legacy Animation together, once.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DelayedAudioAnimationPlayer : MonoBehaviour
{

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(3);
		GetComponent<AudioSource>().Play();
		GetComponent<Animation>().Play();
	}
}
