/*
 * Controls a patrolling guard that wanders, notices the player and then pursues or keeps watch. A
 * Linecast from transformer to playerCenter returns true when something blocks the line, so its
 * negation means a clear line of sight. Within 20 units, noticed is set by a clear line of sight
 * while facing the player, by closeness under one unit, or randomly while the player walks. The
 * same random value is compared against several thresholds. targetTime counts down while the
 * player is noticed; each new notice resets it, and reaching zero clears noticed.
 */
using UnityEngine;


using UnityEngine.AI;
using UnityEngine.UI;
public class MTFBehaviour : MonoBehaviour {

	public NavMeshAgent agent;
	public Vector3 wayPoint;
	public Animator anim;
	public Vector3 previousPosition;
	public float curSpeed;

	public GameObject player;
	public int wkSpd = Animator.StringToHash("WalkSpeed");
	public int isWalking = Animator.StringToHash("Walking");
	public bool isOffScreen;
	public float offscreenDotRange = 0.7f;

	public AudioClip[] heyYouStop;
	public AudioClip[] notice;
	public AudioClip[] getOut;
	public AudioClip[] random;

	public Light shotLight;
	public bool noticed;
	public GameObject spine;

	/// <summary>
	/// This is the countdown for how long the player stays noticed, in seconds. Each new notice
	/// sets it back to 16.
	/// </summary>
	public float targetTime = 16f;

	public Transform transformer;
	public Transform playerCenter;

	// Use this for initialization
	public void Start () {

		anim = GetComponent<Animator>();


	player = GameObject.FindWithTag ("Player");






	}



	// Update is called once per frame
	public void Update () {


		Vector3 curMove = transform.position - previousPosition;
		curSpeed = curMove.magnitude / Time.deltaTime;
		previousPosition = transform.position;

		float distance = Vector3.Distance(player.transform.position, transform.position);

		UnityEngine.AI.NavMeshAgent navMeshAgent = GetComponent<NavMeshAgent>();
		anim.SetFloat(wkSpd, curSpeed);

	// A single roll per frame is shared by every check below, so the thresholds nest: anything
	// above 0.94 is also above 0.9.
	float value = Random.value;

		if (!Physics.Linecast(transformer.position, playerCenter.gameObject.transform.position)) {
			print ("holy fuckidy fuck");

		}

	if (distance < 20) {
		CheckIfOffScreen ();
	if (isOffScreen == false && !Physics.Linecast(transformer.position, playerCenter.gameObject.transform.position))
	{
		noticed = true;
			targetTime = 16;
			GetComponent<AudioSource> ().Stop ();
	}
 if (distance < 1)
{
	noticed = true;
		targetTime = 16;
		GetComponent<AudioSource> ().Stop ();
	}

// Here the player's own animator is read. Walking without sitting gives the player a 10 percent
// chance per frame of being noticed.
if (player.GetComponent<Animator>().GetBool("Sitting") == false && player.GetComponent<Animator>().GetBool("Walking") == true && value > 0.9f)
{
	noticed = true;
		targetTime = 16;
		GetComponent<AudioSource> ().Stop ();
}




	if (noticed == true)
{


		// Blocked view of a noticed player: the guard searches at speed 3, and the timer keeps
		// running down.
		if (Physics.Linecast(transformer.position, playerCenter.gameObject.transform.position)) {
			navMeshAgent.speed = 3;
			anim.SetBool(isWalking, true);

			targetTime -= Time.deltaTime;

			if (value > 0.9f) {
				wayPoint = new Vector3 (Random.Range (-163f, 81f), 0, Random.Range (-143f, 61f));
				navMeshAgent.destination = wayPoint;
			}

			// With a roll of 0.95, a random waypoint is set first and then replaced by the guard's
			// own position, so the guard stands still.
			if (value > 0.94f) {
				navMeshAgent.destination = transform.position;
			}
			if (value > 0.995f && GetComponent<AudioSource> ().isPlaying == false) {
				GetComponent<AudioSource> ().PlayOneShot (getOut [Random.Range(0,getOut.Length)], 1f);
			}
		}





    

	
		// A clear line stops the guard facing the player with speed 0 and holds the timer at 16.
		if (!Physics.Linecast(transformer.position, playerCenter.gameObject.transform.position))
	{
		navMeshAgent.destination = player.transform.position;
		navMeshAgent.speed = 0;
		anim.SetBool(isWalking, true);

			targetTime = 16;

			if (value > 0.995f && GetComponent<AudioSource> ().isPlaying == false) {
				GetComponent<AudioSource> ().PlayOneShot (heyYouStop [Random.Range(0,heyYouStop.Length)], 1f);
			}

	}


		// This runs after the search branch. A non-sitting player therefore overrides any wander
		// waypoint with a direct chase.
		if (Physics.Linecast(transformer.position, playerCenter.gameObject.transform.position) && player.GetComponent<Animator>().GetBool("Sitting") == false)
	{


			 navMeshAgent.speed = 3;
		anim.SetBool(isWalking, true);
		navMeshAgent.destination = player.transform.position;
			targetTime = 11;
			targetTime -= Time.deltaTime;

			if (value > 0.99f && GetComponent<AudioSource> ().isPlaying == false) {
				GetComponent<AudioSource> ().PlayOneShot (notice [Random.Range(0,notice.Length)], 1f);
			}
	}

	}

	// Unnoticed, the guard wanders at speed 2 and picks a new random waypoint on about 10 percent
	// of frames. It animates walking only above 1.5 units per second.
	if (noticed == false )
	{
		if (value > 0.9f) {
			wayPoint = new Vector3 (Random.Range (-163f, 81f), 0, Random.Range (-143f, 61f));
			navMeshAgent.destination = wayPoint;
		}


		navMeshAgent.speed = 2;


		if (curSpeed > 1.5f) {
			anim.SetBool (isWalking, true);
		} else {
			anim.SetBool (isWalking, false);
		}
	}

		if (value > 0.995f && GetComponent<AudioSource>().isPlaying == false )
	{
		GetComponent<AudioSource>().PlayOneShot(random[Random.Range(0,random.Length)], 1f);
	}
}





		// This sits outside the under-20 block. Between 11 and 20 units it runs after that block
		// and overrides its destination.
		if (distance > 11 && noticed == true)
		{
			navMeshAgent.speed = 3;
			navMeshAgent.destination = player.transform.position;
			anim.SetBool(isWalking, true);
			targetTime -= Time.deltaTime;



				if (value > 0.9f) {
					wayPoint = new Vector3 (Random.Range (-163f, 81f), 0, Random.Range (-143f, 61f));
					navMeshAgent.destination = wayPoint;
				}

				if (value > 0.94f) {
					navMeshAgent.destination = transform.position;
				}
				if (value > 0.995f && GetComponent<AudioSource> ().isPlaying == false) {
					GetComponent<AudioSource> ().PlayOneShot (getOut [Random.Range(0,getOut.Length)], 1f);
				}
			}




		// Far away, a noticed guard searches at speed 2. Here stopping needs a roll above 0.97
		// instead of 0.94.
		if (distance >= 20){

			if (noticed == true) {
				navMeshAgent.speed = 2;
				anim.SetBool (isWalking, true);
				targetTime -= Time.deltaTime;


				if (value > 0.9f) {
					wayPoint = new Vector3 (Random.Range (-163f, 81f), 0, Random.Range (-143f, 61f));
					navMeshAgent.destination = wayPoint;
				}
           

				if (value > 0.97f) {
					navMeshAgent.destination = transform.position;
				}
				if (value > 0.995f && GetComponent<AudioSource> ().isPlaying == false) {
					GetComponent<AudioSource> ().PlayOneShot (getOut [Random.Range(0,getOut.Length)], 1f);
				}
			}



			if (noticed == false) {

				if (value > 0.9f) {
					wayPoint = new Vector3 (Random.Range (-163f, 81f), 0, Random.Range (-143f, 61f));
					navMeshAgent.destination = wayPoint;
				}


				navMeshAgent.speed = 2;


				if (curSpeed > 1.5f) {
					anim.SetBool (isWalking, true);
				} else {
					anim.SetBool (isWalking, false);
				}
			
			}




			if (value > 0.995f && GetComponent<AudioSource> ().isPlaying == false) {
				GetComponent<AudioSource> ().PlayOneShot (random [Random.Range(0,random.Length)], 1f);

			}




		}
	


	// Every path that lowers the timer ends here; reaching zero makes the guard forget the player.
	if (targetTime <= 0)
	{
		noticed = false;
	}


	}

public void CheckIfOffScreen()
	{
		Vector3 fwd = transform.forward.normalized;
		Vector3 toPlayer = (player.transform.position - transform.position).normalized;
		float dot = Vector3.Dot(fwd, toPlayer);

		// Below 0.7 means the player is more than about 46 degrees off the guard's forward.
		if (dot < offscreenDotRange) // Checks if the enemy is off screen based on dot measurement
			isOffScreen = true;
		else
			isOffScreen = false;

	}


public void Shooting()
	{

	}
}
