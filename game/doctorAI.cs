/*
 * Drives a NavMeshAgent character that wanders, notices the player and chases them. Each Update
 * first estimates its own speed and measures the distance to the player, then draws one random
 * value that serves every chance check in that frame. Within 20 units it can switch to noticed by
 * sight, by contact, or by chance while the player walks. Once noticed, it chases or wanders
 * depending on line of sight. targetTime drains while sight is lost, and when it falls below zero,
 * noticed is cleared.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

[System.Serializable]
public class doctorAI : MonoBehaviour
{
/// <summary>
/// This is the cosine of the half-angle of the sight cone: 0.7 gives about 45.6 degrees either side
/// of forward.
/// </summary>
public float offscreenDotRange = 0.7f;
	public NavMeshAgent agent;
	public Vector3 wayPoint;
	public Animator anim;
	public Vector3 previousPosition;
	public float curSpeed;
	public GameObject player;
	public bool isOffScreen;
	public AudioClip[] heyYouStop;
	public AudioClip[] notice;
	public AudioClip[] getOut;
	public AudioClip[] random;
	public bool noticed;
	public GameObject spine;
	/// <summary>
	/// Seconds left before a noticed state expires; every sighting refills it to 16.
	/// </summary>
	public float targetTime = 16;
	public Transform transformer;
	public Transform playerCenter;
	public int wkSpd = Animator.StringToHash("WalkSpeed");
	public int isWalking = Animator.StringToHash("Walking");
	public float hisSpeed;


public void Start() {
	anim = GetComponent<Animator>();
	player = GameObject.FindWithTag("Player");
}
	public void  Update() {
	Vector3 curMove = GetComponent<Transform>().position - previousPosition;
    // Speed comes from displacement per frame: moving 0.05 units in 0.02 s gives 2.5, which is
    // above the 1.5 walking cutoff used below.
    curSpeed = curMove.magnitude / Time.deltaTime;
    previousPosition = GetComponent<Transform>().position;
	float distance = Vector3.Distance(player.transform.position, GetComponent<Transform>().position);
	var agent = GetComponent<NavMeshAgent>();
	anim.SetFloat(wkSpd,curSpeed);

	// A roll above 0.94 also passes the 0.9 checks, so the later assignment of its own position
	// wins and the agent stops that frame instead of taking the new waypoint.
	float randomA = Random.value;
	
	if(Physics.Linecast(transformer.position, playerCenter.transform.position))
	print("holy fuckidy fuck");
		if(distance < 20)
		{
        	if(!noticed)
			{
				(spine.GetComponent("LookatTarget") as MonoBehaviour).enabled = false;
				CheckIfOffScreen();
				// Linecast returns true when a collider lies between the two points, so its
				// negation means a clear view.
				if (isOffScreen == false && !Physics.Linecast(transformer.position, playerCenter.transform.position)) {
					noticed = true;
					targetTime = 16f;
					GetComponent<AudioSource>().Stop();
				}
				if(distance < 1)
				{
					noticed = true;
					targetTime = 16f;
					GetComponent<AudioSource>().Stop();
				}

				if(player.GetComponent<Animator>().GetBool(Animator.StringToHash("Sitting")) == false && player.GetComponent<Animator>().GetBool(Animator.StringToHash("Walking")) == true && randomA > 0.9f)
				{
					noticed = true;
					targetTime = 16f;
					GetComponent<AudioSource>().Stop();
				}
			}
			if(noticed)
			{
				if(Physics.Linecast(transformer.position, playerCenter.transform.position) == true)
				{
					agent.speed = hisSpeed;
					anim.SetBool(isWalking,true);
					targetTime -= Time.deltaTime;
					(spine.GetComponent("LookatTarget") as MonoBehaviour).enabled = false;
					if(randomA > 0.9f)
					{
						// The integer Range excludes its upper bound, so x falls in -163..80 and z
						// in -143..60.
						wayPoint = new Vector3 (Random.Range(-163,81), 0f, Random.Range(-143,61));
						agent.destination = wayPoint;
					}
					if(randomA > 0.94f)
					{
						agent.destination = transform.position;
					}
					
					if(randomA > 0.995f)
					{
						if(GetComponent<AudioSource>().isPlaying == false)
							GetComponent<AudioSource>().PlayOneShot(getOut[Random.Range(0, getOut.Length)], 1f);
					}
				}

				// With a clear view it heads straight for the player and keeps the timer full.
				if(Physics.Linecast(transformer.position, playerCenter.transform.position) == false)
				{
					agent.destination = player.transform.position;
					agent.speed = hisSpeed;
					anim.SetBool(isWalking,true);
					targetTime = 16f;
					(spine.GetComponent("LookatTarget") as MonoBehaviour).enabled = true;
					if(randomA > 0.9975f)
					{
						if(GetComponent<AudioSource>().isPlaying == false)
							GetComponent<AudioSource>().PlayOneShot(heyYouStop[Random.Range(0, heyYouStop.Length)], 1f);
					}
				}
				
				// If the view is blocked but the player is walking rather than sitting, it still
				// tracks the player, and the timer stays near 11 so the noticed state does not
				// expire.
				if(Physics.Linecast(transformer.position, playerCenter.transform.position) == true && player.GetComponent<Animator>().GetBool(Animator.StringToHash("Sitting")) == false && player.GetComponent<Animator>().GetBool(Animator.StringToHash("Walking")) == true)
				{
					agent.speed = hisSpeed;
					anim.SetBool(isWalking,true);
					agent.destination = player.transform.position;
					targetTime = 11f;
					targetTime -= Time.deltaTime;
					if(randomA > 0.99f)
					{
						if(GetComponent<AudioSource>().isPlaying == false)
							GetComponent<AudioSource>().PlayOneShot(notice[Random.Range(0, notice.Length)], 1f);
					}
				}
			}
		if(noticed == false)
		{
			if(randomA > 0.9f)
			{
				wayPoint = new Vector3 (Random.Range(-163,81), 0f, Random.Range(-143,61));
				agent.destination = wayPoint;
			}
			agent.speed = 2f;
			if(curSpeed > 1.5)
			anim.SetBool(isWalking,true);
			else
			anim.SetBool(isWalking,false);
		}
		if(randomA > 0.995f)
		{
			if(GetComponent<AudioSource>().isPlaying == false)
				GetComponent<AudioSource>().PlayOneShot(random[Random.Range(0, random.Length)], 1f);
		}
		}
	
	// Beyond 11 units while noticed, it heads for the player but drains the timer; random rolls
	// can redirect it to a waypoint or halt it.
	if(distance > 11 && noticed == true)
	{
		agent.speed = hisSpeed;
		agent.destination = player.transform.position;
		anim.SetBool(isWalking,true);
		targetTime -= Time.deltaTime;
		if(randomA > 0.9f)
		{
			wayPoint = new Vector3 (Random.Range(-163,81), 0f, Random.Range(-143,61));
			agent.destination = wayPoint;
		}
		if(randomA > 0.94f)
		{
			agent.destination = transform.position;
		}
		
		if(randomA > 0.995f)
		{
			if(GetComponent<AudioSource>().isPlaying == false)
				GetComponent<AudioSource>().PlayOneShot(getOut[Random.Range(0, getOut.Length)], 1f);
		}
		(spine.GetComponent("LookatTarget") as MonoBehaviour).enabled = true;
	}
	
	// The empty branch means only distances of 20 or more run the else block.
	if(distance < 20)
	{}
	else
	{
		if(noticed == true)
		{
			agent.speed = hisSpeed;
			anim.SetBool(isWalking,true);
			targetTime -= Time.deltaTime;
			if(randomA > 0.9f)
			{
				wayPoint = new Vector3 (Random.Range(-163,81), 0f, Random.Range(-143,61));
				agent.destination = wayPoint;
			}
			if(randomA > 0.97f)
			{
				agent.destination = transform.position;
			}
			
			if(randomA > 0.995f)
			{
				if(GetComponent<AudioSource>().isPlaying == false)
					GetComponent<AudioSource>().PlayOneShot(getOut[Random.Range(0, getOut.Length)], 1f);
			}
		}
		if(noticed == false)
		{
			(spine.GetComponent("LookatTarget") as MonoBehaviour).enabled = false;
					if(randomA > 0.9f)
					{
						wayPoint = new Vector3 (Random.Range(-163,81), 0f, Random.Range(-143,61));
						agent.destination = wayPoint;
					}
			// When unnoticed and far off it moves at two-thirds speed, so a hisSpeed of 3 gives 2.
			agent.speed = hisSpeed/1.5f;
			if(curSpeed > 1.5)
			anim.SetBool(isWalking,true);
			else
			anim.SetBool(isWalking,false);
		}
		
		if(randomA > 0.995f)
		{
			if(GetComponent<AudioSource>().isPlaying == false)
				GetComponent<AudioSource>().PlayOneShot(random[Random.Range(0, random.Length)], 1f);
		}
	}
	// After the timer expires the character wanders again until a new detection inside 20 units.
	if(targetTime < 0)
	{
		noticed = false;
	}
	// gimmeahand is false under 8 units and true from 8 upward, so exactly one of these two
	// branches runs.
	if(distance < 8)
	anim.SetBool(Animator.StringToHash("gimmeahand"),false);
	
	if(distance >= 8)
	anim.SetBool(Animator.StringToHash("gimmeahand"),true);
	
	// The trigger is set again on every frame the player stays within 0.7 units.
	if(distance < 0.7)
	{
		player.GetComponent<Animator>().SetTrigger(Animator.StringToHash("necksnap"));
	}
}

	public void  CheckIfOffScreen () {

	Vector3 forward = transform.forward.normalized;
	Vector3 toOther = (player.transform.position - GetComponent<Transform>().position).normalized;
	float dot = Vector3.Dot(forward, toOther);
	// Both vectors are normalized, so the dot is the cosine of the angle; a player directly to the
	// side gives 0 and counts as off screen.
	if(dot < offscreenDotRange)
	isOffScreen = true;
	else
	isOffScreen = false;
	}
	
	public void  Shooting(){}
}
