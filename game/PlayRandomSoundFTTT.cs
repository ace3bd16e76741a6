/*
 * On each frame when its AudioSource is silent, this has a 0.5 percent chance to play a random
 * clip. At 60 frames per second that averages one clip every 3.3 seconds of silence.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class PlayRandomSoundFTTT : MonoBehaviour
{
	public AudioClip[] clips;
	public int clipIndex;

	public void Update () {

	float value = Random.value;

	if (value > 0.995f && GetComponent<AudioSource>().isPlaying == false )
	{
		clipIndex = Random.Range(0,clips.Length);

		GetComponent<AudioSource>().PlayOneShot(clips[clipIndex], 1f);
	}
	}

}
