/*
 * Runs a one-time death sequence while the player stays in this trigger: both animators get
 * "derp", mooseMan stops at 2 s, superCoolLogoEpic appears at 3 s and scene "enzb" loads at 9.2 s,
 * while LateUpdate pins the player's rotation and position every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class fallvent : MonoBehaviour {

	public bool hasTriggered;

	public GameObject deathObject;
	public GameObject superCoolLogoEpic;

	public AudioSource mooseMan;
	
								// Update is called once per frame
								void LateUpdate () {
									if(hasTriggered){
										GameObject.FindWithTag("Player").transform.eulerAngles = Vector3.zero;
										GameObject.FindWithTag("Player").transform.position = new Vector3(28.7f,0,-56);
									}
								
								}


	IEnumerator OnTriggerStay(Collider other){


		if(other.gameObject.tag == "Player"){
			// OnTriggerStay fires every physics step, so this flag stops the coroutine from
			// starting the sequence again.
			if(!hasTriggered){
				hasTriggered = true;
				GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger("derp");
				deathObject.GetComponent<Animator>().SetTrigger("derp");
				yield return new WaitForSeconds(2.0f);
				mooseMan.Stop();
				yield return new WaitForSeconds(1.0f);
				superCoolLogoEpic.SetActive(true);
				yield return new WaitForSeconds(6.2f);
				
				SceneManager.LoadScene("enzb");

			}
			
		}
	}
}
