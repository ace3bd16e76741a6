/*
 * Makes an object blink by briefly switching its local rotation.
 */
using UnityEngine;
using System.Collections;

public class RotationBlinking : MonoBehaviour {

	public Vector3 startRot;
	public Vector3 blinkRot;
	public float chance;
	public float blinkDuration;
	public void Update () {

	float value = Random.value;

		// chance is a threshold on a 0 to 1 roll: 0.99 starts a blink on about 1 percent of
		// frames. Blinks can overlap, and the earliest one to finish restores startRot.
		if (value > chance)
		StartCoroutine (Blink ());
	}

	public IEnumerator Blink () {
		transform.localRotation = Quaternion.Euler(blinkRot);
		yield return new WaitForSeconds(blinkDuration);
		transform.localRotation = Quaternion.Euler (startRot);
	}
}
