/*
 * Runs a ghost that the player must look at to set off, then punishes them for looking away.
 * Within distanc of playerCenter, mutual view, blinker inactive and a clear line set seen and play
 * its sound. Once seen, looking away, a blocked line, leaving the range or a blink lasting 3
 * seconds starts KillGreg. KillGreg hides the model and plays a sound, and after 16.25 seconds it
 * fires the player's necksnap trigger. While the model is hidden, Update worsens the camera
 * effects every frame.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityStandardAssets.CinematicEffects;

public class darkGhostBeh : MonoBehaviour {

public GameObject blinker;

public bool isOffScreen;
	public bool playerOffScreen;
public float offscreenDotRange = 0.7f;
	public AudioSource audioSource;
public Transform target;
public bool seen;
public GameObject model;
public float distanc = 9;
	public Transform playerCenter;


	public Transform transformer;

	public GameObject theCamera;



	public void Update()
	{
		if (model.GetComponent<Renderer>().enabled == false)
		{
			// Each frame the model is hidden, hlt drops by 0.1, saturation by 0.005 and distortion
			// by 0.2, while chromatic aberration grows by 0.1.
			theCamera.GetComponent<CameraZoom>().hlt = theCamera.GetComponent<CameraZoom>().hlt - 0.1f;
		theCamera.GetComponent<ColorCorrectionCurves>().enabled = true;
		theCamera.GetComponent<ColorCorrectionCurves>().saturation = theCamera.GetComponent<ColorCorrectionCurves>().saturation - 0.005f;
		theCamera.GetComponent<LensAberrations>().distortion.amount = theCamera.GetComponent<LensAberrations>().distortion.amount - (0.2f);
		theCamera.GetComponent<LensAberrations>().chromaticAberration.amount = theCamera.GetComponent<LensAberrations>().chromaticAberration.amount + (0.1f);
		}

		if (!Physics.Linecast(transformer.position, playerCenter.position)) {
			print ("THE GREAT CORN IS HERE TO CHANGE THE BLYAT");
		}

		float distance = Vector3.Distance (transform.position, playerCenter.position);



		if (distance < distanc) {

			// The first check tests whether the ghost lies within target's view. The second tests
			// whether target lies within the ghost's view. Both use the 0.7 dot limit.
			CheckIfOffScreen ();
				CheckIfPlayerOffScreen ();

			if (isOffScreen == false && playerOffScreen == false && blinker.activeSelf == false && seen == false && !Physics.Linecast(transformer.position, playerCenter.position))
			{
				seen = true;
				GetComponent<AudioSource> ().Play ();

			}

			if (isOffScreen == true && seen == true)
			{
				StartCoroutine (KillGreg ());
			}

			if (Physics.Linecast(transformer.position, playerCenter.position) && seen == true)
			{
				StartCoroutine (KillGreg ());
			}

			if (blinker.activeSelf && seen == true)
			{
				// This starts a new wait on every frame the blinker stays active. Each wait checks
				// the blinker again after 3 seconds.
				StartCoroutine (WaitForBlink ());
			}
		} else {
			if (seen == true)
				StartCoroutine (KillGreg ());

		}

	}


		public void CheckIfOffScreen()
	{
		Vector3 fwd = target.forward.normalized;
		Vector3 toEnemy = (transform.position - target.position).normalized;
		float dot = Vector3.Dot(fwd, toEnemy);

		if (dot < offscreenDotRange) // Checks if the enemy is off screen based on dot measurement
			isOffScreen = true;
		else
			isOffScreen = false;

	}

		public void CheckIfPlayerOffScreen()
		{
			Vector3 fwd = transform.forward.normalized;
			Vector3 toTarget = (target.position - transform.position).normalized;
			float dot = Vector3.Dot(fwd, toTarget);

			if (dot < offscreenDotRange) // Checks if the player is off screen based on dot measurement
				playerOffScreen = true;
			else
				playerOffScreen = false;

		}

	public IEnumerator WaitForBlink()
	{
	yield return new WaitForSeconds(3);
	if (blinker.activeSelf)
	{
	StartCoroutine (KillGreg ());
	}
	}

	public IEnumerator KillGreg()
	{

	// The renderer is hidden before the first yield. Later calls, even in the same frame, skip the
	// body, so necksnap fires once.
	if (model.GetComponent<Renderer>().enabled)
	{
	model.GetComponent<Renderer>().enabled = false;

	audioSource.Play ();
	yield return new WaitForSeconds (16.25f);
		GameObject.FindWithTag ("Player").GetComponent<Animator> ().SetTrigger (Animator.StringToHash("necksnap"));
	}
	}
}
