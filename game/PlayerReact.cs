/*
 * Plays one random clip from clips through the attached AudioSource whenever the object is
 * enabled.
 */
using UnityEngine;

public class PlayerReact : MonoBehaviour {

	public bool playAudio;
	public AudioClip[] clips;
	public int clipIndex;

	public void OnEnable () {
		PlaySound ();
	}

	public void PlaySound () {


			clipIndex = Random.Range(0,clips.Length);

			GetComponent<AudioSource>().PlayOneShot(clips[clipIndex], 1f);
		}
}
