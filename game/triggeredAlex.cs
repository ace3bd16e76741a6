/*
 * Runs a timed scripted sequence when the player first stays in the trigger. It is skipped on load
 * if the player's AnimationHandler1 stage is already 2 or more. fuckingChange is shared with
 * LateUpdate, which pins player and alex while it is true.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

[Serializable]
public class triggeredAlex : MonoBehaviour
{
	public Animator anim;

	public bool IsTriggered;

	public GameObject alex;

	public Transform alexPoint;

	public bool fuckingChange;

	public AudioClip repannounc;

	public AudioClip boom;

	public GameObject statuya;

	public GameObject mtfGroup;

	public GameObject hczLever;

	public GameObject doorES;

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(0.51f);
		// At stage 2 or above, applies the end state directly, without the cutscene: objective
		// text, hidden statuya and doorES, reset extrasAbout and active hczLever.
		if (!(((AnimationHandler1)GameObject.FindWithTag("Player").GetComponent(typeof(AnimationHandler1))).stage < 2))
		{
			IsTriggered = true;
			GameObject.FindWithTag("Objective").GetComponent<TextMesh>().text = "GET TO SCP-079 IN THE\nHEAVY CONTAINMENT ZONE";
			statuya.SetActive(false);
			doorES.SetActive(false);
			PlayerPrefs.SetFloat("extrasAbout", 0);
			hczLever.SetActive(true);
		}
	}

	public virtual IEnumerator OnTriggerStay(Collider other)
	{
		if (!IsTriggered && other.gameObject.tag == "Player")
		{
			anim.SetTrigger(Animator.StringToHash("alexkick"));
			alex.SetActive(true);
			// Set before the first yield, so later OnTriggerStay calls in the same stay don't
			// start a second run.
			IsTriggered = true;
			yield return new WaitForSeconds(7);
			GameObject.FindWithTag("Player").transform.position = new Vector3(60, 2.5f, -0.5f);
			GameObject.FindWithTag("Player").transform.rotation = Quaternion.identity;
			alex.transform.rotation = Quaternion.Euler(0, 180, 0);
			alex.transform.position = new Vector3(60.5f, 2.25f, 2);
			alex.GetComponent<Animator>().SetTrigger(Animator.StringToHash("alextalk"));
			anim.SetTrigger(Animator.StringToHash("sittied"));
			GameObject.FindWithTag("Player").transform.position = new Vector3(60, 2.5f, -0.5f);
			GameObject.FindWithTag("Player").transform.rotation = Quaternion.identity;
			alex.transform.position = new Vector3(60.5f, 2.25f, 2.5f);
			// For the next 5 seconds LateUpdate overrides these placements, putting the player at
			// (60, 2.1, -1.5) and alex back at z 2.
			fuckingChange = true;
			((AnimationHandler1)GameObject.FindWithTag("Player").GetComponent(typeof(AnimationHandler1))).stage = 2;
			// Stage 2 is what Start checks, so a later load skips the sequence.
			yield return new WaitForSeconds(5);
			fuckingChange = false;
			statuya.SetActive(false);
			mtfGroup.SetActive(true);
			doorES.SetActive(false);
			yield return new WaitForSeconds(49.4f);
			alex.GetComponent<Animator>().SetTrigger(Animator.StringToHash("run"));
			GetComponent<AudioSource>().PlayOneShot(repannounc);
			yield return new WaitForSeconds(5.7f);
			alex.GetComponent<NavMeshAgent>().destination = alexPoint.position;
			yield return new WaitForSeconds(4);
			anim.SetTrigger(Animator.StringToHash("release"));
			alex.SetActive(false);
			GameObject.FindWithTag("Player").transform.position = new Vector3(58, 2.1f, 0);
			// Timing from entry: 7 + 5 + 49.4 + 5.7 + 4 = 71.1 s here, then 125 and 4 more bring
			// the objective change to 200.1 s.
			yield return new WaitForSeconds(125);
			GetComponent<AudioSource>().PlayOneShot(boom);
			anim.SetTrigger(Animator.StringToHash("boom"));
			PlayerPrefs.SetFloat("extrasAbout", 0);
			yield return new WaitForSeconds(4);
			GameObject.FindWithTag("Objective").GetComponent<TextMesh>().text = "GET TO SCP-079 IN THE\nHEAVY CONTAINMENT ZONE";
			GameObject.Find("Otvechator").GetComponent<AudioSource>().Play();
			GameObject.Find("Otvechator").GetComponent<Animator>().SetTrigger(Animator.StringToHash("object"));
			hczLever.SetActive(true);
		}
	}

	/// <summary>
	/// Runs after animation each frame, so these fixed poses override animated movement.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (fuckingChange)
		{
			GameObject.FindWithTag("Player").transform.rotation = Quaternion.identity;
			GameObject.FindWithTag("Player").transform.position = new Vector3(60, 2.1f, -1.5f);
			alex.transform.rotation = Quaternion.Euler(0, 180, 0);
			alex.transform.position = new Vector3(60.5f, 2.25f, 2);
		}
	}
}
