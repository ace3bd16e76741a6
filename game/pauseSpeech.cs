/*
 * Pauses this audio when timeScale is 0 and resumes it at exactly 1.
 */
using UnityEngine;

[System.Serializable]
public class pauseSpeech : MonoBehaviour
{
	
	public void  LateUpdate()
	{
	if (Time.timeScale == 0)
	GetComponent<AudioSource>().Pause();
	
	if (Time.timeScale == 1f)
	GetComponent<AudioSource>().UnPause();
	}
}
