/*
 * Makes an NPC walk after a target through its NavMeshAgent, every frame. It measures its own
 * speed from how far it moved since the last frame and feeds that to the animator.
 */
using UnityEngine;
using UnityEngine.AI;

public class GenericNPCFollow : MonoBehaviour {

public Transform target;
	public UnityEngine.AI.NavMeshAgent agent;
	public Vector3 wayPoint;
	public Animator anim;
	public Vector3 previousPosition;
	public float curSpeed;
	public int isWalking = Animator.StringToHash("Walking");
	public int walkSpeedHash = Animator.StringToHash("WalkSpeed");
	public int maxSpeed = 3;

	public void Start () {
		anim = GetComponent<Animator>();
	}


	public void Update () {

		Vector3 curMove = transform.position - previousPosition;
		// On the first frame previousPosition is still zero. This reading is then the distance
		// from the world origin divided by the frame time.
		curSpeed = curMove.magnitude / Time.deltaTime;
		previousPosition = transform.position;

		float distance = Vector3.Distance(target.position, transform.position);

		UnityEngine.AI.NavMeshAgent navMeshAgent = GetComponent<NavMeshAgent>();
		anim.SetFloat(walkSpeedHash, curSpeed);
		navMeshAgent.destination = target.position;
		navMeshAgent.speed = maxSpeed;
		anim.SetBool(isWalking, true);

	}
}
