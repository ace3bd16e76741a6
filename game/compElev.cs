/*
 * Runs a one-time elevator ride when the player enters this trigger. The coroutine sets flags on a
 * timeline, and Update acts on them each frame. While playerLocked is set, Update pins the player
 * in place. The elevator moves down slowly while elevatorMoving is set, and fast once supergo is
 * set. After that the "shaft" scene loads asynchronously, and the object survives the load and
 * then destroys itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

[System.Serializable]
public class compElev : MonoBehaviour
{
	public AudioSource auder;
	public bool triggerStarted;
	public bool playerLocked;
	public bool elevatorMoving;
	public AudioClip going;
	public AudioClip sayeth;
	public bool supergo;
	public AsyncOperation async; //keep track of async scene loading
	public bool loadDatShit;
	public IEnumerator OnTriggerEnter(Collider other)
	{
		// triggerStarted is never cleared, so a second entry cannot restart the timeline.
		if ((other.gameObject.tag == "Player") && !triggerStarted)
		{
			triggerStarted = true;
			GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger(Animator.StringToHash("jumpthere"));
			// For this one second, Update forces the player to a fixed position and rotation every
			// frame.
			playerLocked = true;
			yield return new WaitForSeconds(1f);
			playerLocked = false;
			yield return new WaitForSeconds(3f);
			elevatorMoving = true;
			auder.Play();
			GetComponent<AudioSource>().PlayOneShot(going);
			yield return new WaitForSeconds(10f);
			elevatorMoving = false;
			auder.Stop();
			GetComponent<AudioSource>().PlayOneShot(sayeth);
			GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger(Animator.StringToHash("ono"));
			yield return new WaitForSeconds(19f);
			// supergo is never reset, so the fast drop lasts through the 4 s wait and the load.
			supergo = true;
			yield return new WaitForSeconds(4f);
			Load();
		}
	}
	
	public void  Start()
	{
		// Keeping the object alive through the Single-mode load lets Update see async.isDone and
		// remove it afterwards.
		DontDestroyOnLoad(this);
	}

	public void  Load()
	{
		async = SceneManager.LoadSceneAsync("shaft", LoadSceneMode.Single);
		print("Async scene loading has begun.");
		loadDatShit = true;
	}

	public void  Update()
	{

		if(loadDatShit)
		{
			print("Async scene loading is in process...");

			if(async.isDone)
			{
				print("Async scene loading has finished, old scene has been unloaded");
				GameObject.Destroy(this.gameObject);
			}
		}

		if(playerLocked)
{
	GameObject.FindWithTag("Player").transform.eulerAngles = new Vector3(0f,-20f,0f);
	GameObject.FindWithTag("Player").transform.position = new Vector3(5f,0f,17.5f);
}
if(elevatorMoving)
{
// 9 units a second, so the 10 s ride covers about 90 units at any frame rate.
var tempY = GameObject.Find("elevoootor").transform.position.y - 9f * Time.deltaTime;
var pos = GameObject.Find("elevoootor").transform.position;
pos.y = tempY;
GameObject.Find("elevoootor").transform.position = pos;
}
if(supergo)
{
// At 30 units a second, the 4 s before Load() add about 120 units of drop.
var tempY1 = GameObject.Find("elevoootor").transform.position.y - 30f * Time.deltaTime;
var pos1 = GameObject.Find("elevoootor").transform.position;
pos1.y = tempY1;
GameObject.Find("elevoootor").transform.position = pos1;
}
}
}
