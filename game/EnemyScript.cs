/*
 * Drives a chasing enemy from where the player is looking. Each frame, Update measures the angle
 * between the player's forward and the direction to the enemy. When the enemy is outside the
 * player's view, it moves toward the player and health recovers. When the enemy is seen within
 * range with a clear line, health drains, the enemy halts facing the player and a sighting clip
 * plays. The check methods share their results through the isOffScreen, isVisible and isInRange
 * flags, so each flag has to be set before Update reads it.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class EnemyScript : MonoBehaviour {
	public Transform thePlayer;
	/// <summary>
	/// Cached in Start. Every check and move method reads it, so Start must run before Update.
	/// </summary>
	Transform theEnemy;

	public float speed = 5;

	public bool isOffScreen;
	public float offscreenDotRange = 0.7f;

	public bool isVisible;
	public float visibleDotRange = 0.8f;

	/// <summary>
	/// Two methods write this flag with different limits: CheckDistance uses followDistance and
	/// CheckMaxVisibleRange uses maxVisibleDistance. Whichever ran last decides its value. At a
	/// distance of 24.5, the first sets it false and the second sets it true.
	/// </summary>
	public bool isInRange;
	public float followDistance = 24;
	public float maxVisibleDistance = 25;
	public float reduceDistAmt = 1.1f;
	private float sqrDist;

	/// <summary>
	/// Changes at damage units per second in both directions. At 20 per second, a full 100 lasts 5
	/// seconds of being seen.
	/// </summary>
	public float health = 100;
	public float damage = 20f;

	public AudioClip enemySightedSFX;
	private bool hasPlayedSeenSound;

	private float colDist = 5;

	// Use this for initialization
	public void Start () {
		if (thePlayer == null)
			thePlayer = GameObject.Find("Player").transform;

		theEnemy = transform;
	}

	// Update is called once per frame
	public void Update()
	{
	CheckIfOffScreen ();
	// Off screen means a dot below 0.7 (about 46 degrees from the player's forward), and visible
	// needs a dot above 0.8. A dot between the two is neither, and falls to the range check.
	if (isOffScreen == true)
	{
		MoveEnemy ();
		RestoreHealth();
	}
	else
	{
		CheckIfVisible ();
		if (isVisible == true)
		{
			DeductHealth ();
			StopEnemy ();
				if (hasPlayedSeenSound == false)
					AudioSource.PlayClipAtPoint(enemySightedSFX, thePlayer.position);

					// This keeps the sighting clip to once per spell of visibility. The flag is
					// cleared below whenever the enemy is not seen.
					hasPlayedSeenSound = true;
		}
		else
		{
			CheckMaxVisibleRange();
				if (isInRange == false)
			{
				MoveEnemy();
			}
			else
			{
				StopEnemy();
				  }
			hasPlayedSeenSound = false;
		}
	  }
	}

	public void DeductHealth () {
		health -= damage * Time.deltaTime;
		// At zero, health is clamped and the "Game Over" scene is loaded.
		if (health <= 0){
			health =0;
			Debug.Log ("YOU ARE OUT OF HEALTH !");
			Application.LoadLevel("Game Over");
		}
	}

	public void RestoreHealth () {
		health += damage * Time.deltaTime;
		if (health >= 100)
			health = 100;
	}

	public void CheckIfOffScreen()
	{
		Vector3 fwd = thePlayer.forward.normalized;
		Vector3 toEnemy = (theEnemy.position - thePlayer.position).normalized;
		float dot = Vector3.Dot(fwd, toEnemy);

		if (dot < offscreenDotRange) // Checks if the enemy is off screen based on dot measurement
			isOffScreen = true;
		else
			isOffScreen = false;

	}
	public void MoveEnemy()
	{
		// The stop limit here is followDistance, not maxVisibleDistance. An unseen enemy therefore
		// halts 24 units away.
		CheckDistance();

		if (isInRange == false)
		{

			// GETS RID OF ANY X OR Z VELOCITY
			GetComponent<Rigidbody>().velocity = new Vector3(0, GetComponent<Rigidbody>().velocity.y, 0);

			Vector3 toTarget = (thePlayer.position - theEnemy.position).normalized;

			RaycastHit theHit = new RaycastHit();
			// Sets up raycasthit to know what we hit
			if (Physics.Raycast(theEnemy.position, theEnemy.forward, out theHit, colDist))
			{
				// A blocking hit that is not the player or the terrain adds the surface normal
				// times 20. This outweighs the unit-length target direction and turns the enemy
				// away from the obstacle.
				if (theHit.collider.gameObject.name != "Player" && theHit.collider.gameObject.name != "Terrain")
				toTarget += theHit.normal * 20;
			}

			Quaternion lookAtPlayer = Quaternion.LookRotation(toTarget);

			// LERP the enemy rotation to the player
			theEnemy.rotation = Quaternion.Slerp(theEnemy.rotation, lookAtPlayer, Time.deltaTime);

			// Move enemy forward based on speed
			theEnemy.position += theEnemy.forward * speed * Time.deltaTime;
		}
		else
		{
			StopEnemy();
		}

	}

	public void StopEnemy()
	{
		// Stops movement
		transform.LookAt(thePlayer);
		GetComponent<Rigidbody>().velocity = Vector3.zero;
	}

	public void CheckIfVisible()
	{
		Vector3 fwd = thePlayer.forward.normalized;
		Vector3 toEnemy = (theEnemy.position - thePlayer.position).normalized;

		float dot = Vector3.Dot(fwd, toEnemy);

		if (dot > visibleDotRange)
		{
			CheckMaxVisibleRange();
		if (isInRange)
			{

				RaycastHit theHit = new RaycastHit();
				// The line starts 1.75 units up and one unit ahead of the enemy. isVisible becomes
				// true only if the first thing hit is named "Player". If nothing is hit, it keeps
				// its previous value.
				if (Physics.Linecast(theEnemy.position + Vector3.up * 1.75f + theEnemy.forward, thePlayer.position, out theHit))
				{
					Debug.Log ("Enemy sees " + theHit.collider.gameObject.name);

					isVisible = theHit.collider.gameObject.name == "Player";
				}
			}
			else
				isVisible = false;
		}
		else
		isVisible = false;
	}

	public void CheckDistance()
	{
		float sqrDist = (theEnemy.position - thePlayer.position).sqrMagnitude;
		// Squared distances avoid a square root: a followDistance of 24 is compared as 576.
		float followDist =  followDistance * followDistance;

		if (sqrDist < followDist)
			isInRange = true;
		else
			isInRange = false;


	}
	public void ReduceDistance()
	{
		// Each call shrinks the follow distance, for example from 24 to 22.9.
		followDistance -= reduceDistAmt;
	}

	public void CheckMaxVisibleRange()
	{
		float sqrDist = (theEnemy.position - thePlayer.position).sqrMagnitude;
		float maxVisibleRange =  maxVisibleDistance * maxVisibleDistance;

		if (sqrDist < maxVisibleRange)
			isInRange = true;
		else
			isInRange = false;
	}

}
