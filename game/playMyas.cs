/*
 * Plays a movie screen tied to the player's AnimationHandler1 stage. Start restores the state for
 * stage 1 or 2 after half a second. The first player entry plays the movie with the blocker
 * active. After 80 s it unlocks triggr, updates the text and sets the stage to 1. LateUpdate
 * pauses the movie whenever time is stopped.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class playMyas : MonoBehaviour
{
	public MovieTexture movTexture;
public bool movieStarted;
public Material mats;
public GameObject triggr;
public GameObject blocker;
public TextMesh shit;
public GameObject trooger;
	
public IEnumerator Start(){
yield return new WaitForSeconds (0.5f);
    if( ((AnimationHandler1)GameObject.FindWithTag("Player").GetComponent(typeof(AnimationHandler1))).stage >= 1 )
    {
		movieStarted = true;
		shit.text = "ENABLE REMOTE DOOR CONTROL";
		triggr.SetActive(true);        
    }
    // Stage 2 also passes the stage 1 check above, so this text replaces it and triggr ends up
    // hidden.
    if( ((AnimationHandler1)GameObject.FindWithTag("Player").GetComponent(typeof(AnimationHandler1))).stage >= 2 )
    {
		shit.text = "GO TO THE BROKEN ELEVATOR\nSHAFT";
		triggr.SetActive(false);
		GameObject.Find("elevoootor").transform.localPosition = new Vector3 (-15.5f,-1.17f,3.89f);
		trooger.SetActive(true);
    }
}
	public IEnumerator OnTriggerEnter(Collider other)
	{
	// Start sets movieStarted for stage 1 or higher, so in that case the movie does not replay on
	// entry.
	if ((other.gameObject.tag == "Player") && !movieStarted)
	{	
		movieStarted = true;
		blocker.SetActive(true);
		mats.mainTexture = movTexture;
		movTexture.Play();
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(80f);
		triggr.SetActive(true);
		blocker.SetActive(false);
		shit.text = "ENABLE REMOTE DOOR CONTROL";
		GameObject.Find("Otvechator").GetComponent<AudioSource>().Play();
		GameObject.Find("Otvechator").GetComponent<Animator>().SetTrigger(Animator.StringToHash("object"));
		((AnimationHandler1)GameObject.FindWithTag("Player").GetComponent(typeof(AnimationHandler1))).stage = 1;
	}
	}
	
	public void  LateUpdate()
	{
	if (Time.timeScale == 0)
	movTexture.Pause();
	
	// Once the stage is 1, the movie is no longer resumed after a pause.
	if (Time.timeScale == 1f && movieStarted == true && ((AnimationHandler1)GameObject.FindWithTag("Player").GetComponent(typeof(AnimationHandler1))).stage == 0 )
	movTexture.Play();
	}
}
