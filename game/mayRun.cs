/*
 * Six seconds after start, sets fuckerbitch's objective text and plays its sound and animation.
 * The first time the player enters the trigger, the agent heads to target, "may" fires at 0.2 s,
 * the head turns from 0.5 s to 2.0 s, urgentCall plays at 0.75 s and colNogo is enabled at 4.0 s.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class mayRun : MonoBehaviour {

	public Transform target;
	public NavMeshAgent agent;
	public bool didthing;
	public GameObject colNogo;
	public Animator anim;
	public AudioSource urgentCall;
	public Transform head;
	public bool needLerp;
	public TextMesh fuckerbitch;
	public AudioSource YOUPIECEOFFUCKINGSHIT;
	public Animator iSincerelyHopeThatYouWillDieInExtremePainAndSuffering;

	IEnumerator Start () {
		yield return new WaitForSeconds(6.0f);
		fuckerbitch.text = "GET SOME BREAKFAST IN THE \nCAFETERIA";
		YOUPIECEOFFUCKINGSHIT.Play();
		iSincerelyHopeThatYouWillDieInExtremePainAndSuffering.SetTrigger("object");
	}
	

	/// <summary>
	/// Each frame writes one of two fixed head rotations, so flipping needLerp snaps between the
	/// poses instead of blending them.
	/// </summary>
	void Update () {
		if(needLerp)
			head.localEulerAngles = new Vector3(-13.8f,-41.8f,13.5f);
		if(!needLerp)
			head.localEulerAngles = new Vector3(-19.1f,0f,1.1f);
	
	}

	IEnumerator OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player"){
			if(!didthing){
				GetComponent<AudioSource>().Play();
				int mayTrigger = Animator.StringToHash("may");
				didthing = true;
				agent.destination = target.position;
				yield return new WaitForSeconds(0.2f);

				anim.SetTrigger(mayTrigger);

				yield return new WaitForSeconds(0.3f);

				needLerp = true;

				yield return new WaitForSeconds(0.25f);

				urgentCall.Play();

				yield return new WaitForSeconds(1.25f);
				
				needLerp = false;

				yield return new WaitForSeconds(2.0f);

				colNogo.SetActive(true);

			}
		}
	}
}
