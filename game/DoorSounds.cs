/*
 * Plays a door sound on each enable: a random clip from clips, or dmOpen or dmClose by Animator
 * state when an active object named supershotgun is found.
 */
using UnityEngine;

[System.Serializable]
public class DoorSounds : MonoBehaviour {
	
	public bool playAudio =false;
	
	public AudioClip[] clips;
	public int clipIndex =0;
	
	public AudioClip dmOpen;
	public AudioClip dmClose;
	 
	public virtual void OnEnable (){
		PlaySound();
	}
	
	public virtual void  PlaySound (){
		
		if (GameObject.Find("supershotgun") != null ) {
			
		
		if(!GameObject.Find("supershotgun").activeSelf)
		{
			// Random.Range with ints excludes the upper bound, so with 3 clips the index is 0, 1
			// or 2; clips must not be empty.
			clipIndex = Random.Range(0, clips.Length);
		
		GetComponent<AudioSource>().PlayOneShot(clips[clipIndex], 1F);
		}
		else
		{
			if((GetComponent("Animator") as Animator).GetCurrentAnimatorStateInfo(0).IsName("close"))
			{
				
			GetComponent<AudioSource>().PlayOneShot(dmClose, 1F);
			}
			 if((GetComponent("Animator") as Animator).GetCurrentAnimatorStateInfo(0).IsName("open"))
			 
			 {
				 GetComponent<AudioSource>().PlayOneShot(dmOpen, 1F);
			 }
		}
		}
		else
		{
		clipIndex = Random.Range(0, clips.Length);
		
		GetComponent<AudioSource>().PlayOneShot(clips[clipIndex], 1F);
		}
	}
}
