/*
 * Plays one random clip from clips through the attached AudioSource each time the object is
 * enabled.
 */
using UnityEngine;

public class MTFSpeech : MonoBehaviour {

 public bool playAudio;
	public AudioClip[] clips;
	public int clipIndex;

public void OnEnable () {
		PlaySound ();
	}

	public void PlaySound () {


			// The integer Range excludes its upper bound, so the index stays within the array.
			clipIndex = Random.Range(0,clips.Length);

			GetComponent<AudioSource>().PlayOneShot(clips[clipIndex], 1f);
		}
}
