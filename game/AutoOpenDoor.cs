/*
 * Each frame sets the Animator bool character_nearby by comparing character's distance with
 * distanceToOpen.
 */
using UnityEngine;

[System.Serializable]
public class AutoOpenDoor : MonoBehaviour {

	private Animator anim;
	public GameObject character;
	public float distanceToOpen= 5;
	
	int characterNearbyHash = Animator.StringToHash("character_nearby");
	
	// Use this for initialization
	public virtual void  Start (){
		anim = (Animator)GetComponent("Animator");
	}
	
	// Update is called once per frame
	public virtual void Update (){
		float dist = Vector3.Distance(transform.position, character.transform.position);
		
		// Nearby includes the boundary: with distanceToOpen 5, a distance of exactly 5 sets true.
		if(distanceToOpen < dist)
			anim.SetBool(	characterNearbyHash, false);
		else
			anim.SetBool(	characterNearbyHash, true);
	}
}
