/*
 * Toggles a door Animator when the player presses Fire1 inside the trigger, opens it for
 * NPC-tagged colliders, and shows interactor while the player is inside.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DoorBehaviour : MonoBehaviour {

	public Animator anim;
	public bool opened;
	
	public int shouldOpen = Animator.StringToHash("shouldkys");

	public GameObject interactor; 
	public int gomno = Animator.StringToHash("dooropen");
	public virtual IEnumerator Start (){
		anim = (Animator)GetComponent("Animator");
		
		// About 10% of the time (Random.value above 0.9) Start pulses the toggle trigger; a door
		// marked opened is then toggled once more.
		float rand = Random.value;
		
		if(rand > 0.9f)
		{
		opened  =!opened;
		anim.SetTrigger(shouldOpen);
		yield return new WaitForSeconds(0.2f);
		anim.ResetTrigger(shouldOpen);    
		
		}
		if(opened)
		{
			opened  =!opened;
			anim.SetTrigger(shouldOpen);
		yield return new WaitForSeconds(0.2f);
		anim.ResetTrigger(shouldOpen);    
		}
	}
	
	/// <summary>
	/// Unity runs this as a coroutine; outside the doorclose and dooropen states the press only
	/// clears the trigger, so clicks during a transition are dropped.
	/// </summary>
	public virtual IEnumerator OnTriggerStay ( Collider other  ){
		if(other.gameObject.tag == "Player" && Input.GetButtonDown("Fire1"))
		{
			
			if(anim.GetCurrentAnimatorStateInfo(0).IsName("doorclose"))
			{
			opened  =!opened;
			anim.SetTrigger(shouldOpen);
			yield return new WaitForSeconds(0.2f);
			anim.ResetTrigger(shouldOpen);    
			}
			else if(anim.GetCurrentAnimatorStateInfo(0).IsName("dooropen"))
			{
			opened  =!opened;
			anim.SetTrigger(shouldOpen);
			yield return new WaitForSeconds(0.2f);
			anim.ResetTrigger(shouldOpen);    
			}
			else
			{
				anim.ResetTrigger(shouldOpen);
			}
			 
		}
		
  	}
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		if(other.gameObject.tag == "NPC")
		{
			// An NPC only ever sets the trigger outside dooropen and never resets it here.
			if(!anim.GetCurrentAnimatorStateInfo(0).IsName("dooropen"))
			anim.SetTrigger(shouldOpen);
		}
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
