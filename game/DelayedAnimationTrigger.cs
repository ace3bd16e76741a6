/*
 * Fifty-six seconds after the object starts, fires the Animator trigger hashed from "3001", once.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DelayedAnimationTrigger : MonoBehaviour
{

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(56);
		GetComponent<Animator>().SetTrigger(Animator.StringToHash("3001"));
	}
}
