/*
 * Drives an elevator door: while the player is in the trigger and presses Fire1, a timed sequence
 * either toggles the door or sends the elevator through its Animator and then toggles the door.
 * OnTriggerEnter and OnTriggerExit show or hide interactor.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DoorBehElev : MonoBehaviour {

	public Animator anim;
	public Animator elemator;
	public bool opened;
	
	/// <summary>
	/// Trigger pulsed to toggle the door; each use sets it, waits 0.2 s and resets it so it fires
	/// one transition.
	/// </summary>
	public int shouldOpen = Animator.StringToHash("shouldkys");


	public GameObject interactor; 
	public int gomno = Animator.StringToHash("dooropen");
	public bool elevUp;
	//sound1
	public AudioSource elevatSound;
	public AudioClip elevatArrive;
	
	public AudioClip buttSound;
	public bool going;

	public  AudioSource myAudio;
	public GameObject elev;
	
	public virtual void Start (){
		anim = (Animator)GetComponent("Animator");
		myAudio = (AudioSource)GetComponent("AudioSource");
		
	}
	
	/// <summary>
	/// Unity runs this as a coroutine on every physics step the player stays inside, so several can
	/// overlap; going keeps later ones from starting a second sequence.
	/// </summary>
	public virtual IEnumerator OnTriggerStay ( Collider other  ){
		if(other.gameObject.tag == "Player" && Input.GetButtonDown("Fire1"))
		{
			myAudio.PlayOneShot(buttSound, 1F);
			if(anim.GetCurrentAnimatorStateInfo(0).IsName("doorclose"))
			{
				// The elevator counts as at this floor when its y is within 0.5 of the player's:
				// with the player at 10, an elevator at 10.3 opens now, while one at 4 is sent
				// first.
				if(elev.transform.position.y > GameObject.FindWithTag("Player").transform.position.y-.5f && elev.transform.position.y < GameObject.FindWithTag("Player").transform.position.y+.5f)
				{
					if(!going) 
					{
						going = true;
						myAudio.PlayOneShot(elevatArrive, 1F);
						yield return new WaitForSeconds(1);
						opened  =!opened;
						anim.SetTrigger(shouldOpen);
						yield return new WaitForSeconds(0.2f);
						anim.ResetTrigger(shouldOpen);    
						going = false;   
					}
				
				}
				else
				{
					if(!going) 
					{
						going = true;
						
						elemator.SetTrigger(Animator.StringToHash("go"));
				
						elevatSound.Play();
						
						yield return new WaitForSeconds(8);
						
						myAudio.PlayOneShot(elevatArrive, 1F);
						yield return new WaitForSeconds(1);
						opened  =!opened;
						anim.SetTrigger(shouldOpen);
						yield return new WaitForSeconds(0.2f);
						anim.ResetTrigger(shouldOpen);    
						going = false; 
					}
				
				}
				
			
			}
			else if(anim.GetCurrentAnimatorStateInfo(0).IsName("dooropen"))
			{
				
				
				// With the door open, the door is toggled first and the elevator is sent only when
				// the elevMove component on elev reports onTrigger.
				if((elev.GetComponent(typeof(elevMove)) as elevMove).onTrigger)
				{
				
					if(!going) 
					{
						going = true;
						
						opened  =!opened;
						anim.SetTrigger(shouldOpen);
						yield return new WaitForSeconds(0.2f);
						anim.ResetTrigger(shouldOpen);    
						
						yield return new WaitForSeconds(0.8f);
						
						elemator.SetTrigger(Animator.StringToHash("go"));
				
						elevatSound.Play();
						
						yield return new WaitForSeconds(8);
						
						myAudio.PlayOneShot(elevatArrive, 1F);
						yield return new WaitForSeconds(1);
						opened  =!opened;
						anim.SetTrigger(shouldOpen);
						yield return new WaitForSeconds(0.2f);
						anim.ResetTrigger(shouldOpen);    
						going = false; 
					}
				
				}
			}
			else
			{
				anim.ResetTrigger(shouldOpen);
			}
			 
		}
		
  	}
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		if(other.gameObject.tag == "Player")
		{
			interactor.SetActive(true);
		}
	}
	
	public virtual void  OnTriggerExit ( Collider other  ){
		if(other.gameObject.tag == "Player")
		{
			interactor.SetActive(false); 
		}
		
		
	}
}
