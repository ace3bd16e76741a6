/*
 * A lever pulled with Fire1 by the player inside its trigger: it plays "nuke", enables
 * alexTrigger, plays its sound at 0.5 s, then at 1.5 s updates the Objective text, starts
 * Otvechator and sets the player's AnimationHandler1 stage to 1. Start reads that stage after half
 * a second, and if it is already 1 or higher it shows the lever as pulled without the sounds.
 */
using UnityEngine;
using System.Collections;

public class leverRDC : MonoBehaviour {

	public GameObject interactor;
	public Animator anim;
	public bool activated;
	public GameObject alexTrigger;

	IEnumerator Start () {
		yield return new WaitForSeconds(0.5f);
		if(GameObject.FindWithTag("Player").GetComponent<AnimationHandler1>().stage >= 1.0){
			activated = true;
			anim.SetTrigger("nuke");
			GameObject.FindWithTag("Objective").GetComponent<TextMesh>().text = "TRY GETTING OUT THROUGH GATE B";
			alexTrigger.SetActive(true);
		}
	
	}

	IEnumerator OnTriggerStay (Collider other) {
		if(!activated){
			// The prompt turns on for any collider in the trigger, before the Player tag check,
			// but OnTriggerExit hides it only for the player.
			interactor.SetActive(true);
			if(other.gameObject.tag == "Player"){

				if(Input.GetButtonDown("Fire1")){
					anim.SetTrigger("nuke");
					activated = true;
					alexTrigger.SetActive(true);
					interactor.SetActive(false);
					yield return new WaitForSeconds(0.5f);
					GetComponent<AudioSource>().Play();
					yield return new WaitForSeconds(1.0f);
					GameObject.FindWithTag("Objective").GetComponent<TextMesh>().text = "TRY GETTING OUT THROUGH GATE B";
					GameObject.Find("Otvechator").GetComponent<AudioSource>().Play();
					GameObject.Find("Otvechator").GetComponent<Animator>().SetTrigger("object");
					GameObject.FindWithTag("Player").GetComponent<AnimationHandler1>().stage = 1;

				}
			}
		}
	}
	void OnTriggerExit (Collider other) {
		if(other.gameObject.tag == "Player"){
			interactor.SetActive(false);
		}
	}
}
