/*
 * Makes the object face the player and speak while within 5 units. Update sets the LookatMe
 * rotation range and the lookin flag, and lookin keeps the speech coroutine looping.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityStandardAssets.Cameras;

[Serializable]
public class ProximityChatter : MonoBehaviour
{
	public bool lookin;

	public AudioClip[] soundsToSay;

	public bool waitin;

	public virtual void Update()
	{
		float distance = Vector3.Distance(GameObject.FindWithTag("Player").transform.position, transform.position);
		if (!(distance >= 5))
		{
			GetComponent<LookatMe>().rotationRange = new Vector2(150, 0);
			if (!lookin)
			{
				lookin = true;
				StartCoroutine(SayShit());
			}
		}
		// At exactly 5 units neither branch runs, so the previous state holds.
		if (!(distance <= 5))
		{
			GetComponent<LookatMe>().rotationRange = new Vector2(0, 0);
			lookin = false;
		}
	}

	public virtual IEnumerator SayShit()
	{
		// waitin stops a second coroutine, started by re-entering range mid-wait, from looping
		// alongside. Each pass waits 7 to 16 seconds and speaks only if still in range.
		while (lookin && !waitin)
		{
			waitin = true;
			yield return new WaitForSeconds(UnityEngine.Random.Range(7f, 16f));
			if (lookin)
			{
				GetComponent<AudioSource>().PlayOneShot(soundsToSay[UnityEngine.Random.Range(0, soundsToSay.Length)], 1);
			}
			waitin = false;
		}
	}
}
