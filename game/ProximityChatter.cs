using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using UnityStandardAssets.Cameras;
using Object = System.Object;

[Serializable]
public class ProximityChatter : MonoBehaviour
{
	public bool lookin;

	public AudioClip[] soundsToSay;

	public bool waitin;

	public ProximityChatter() : base()
	{
	}

	public virtual void Update()
	{
		float num = Vector3.Distance(GameObject.FindWithTag("Player").transform.position, ((Component)this).transform.position);
		// Within 5 units, the character turns to look and one chatter loop starts per approach.
		if (!(num >= (float)5))
		{
			((Component)this).GetComponent<LookatMe>().rotationRange = new Vector2((float)150, (float)0);
			if (!lookin)
			{
				lookin = true;
				StartCoroutine(SayShit());
			}
		}
		// At exactly 5 units neither branch runs, so the previous state holds.
		if (!(num <= (float)5))
		{
			((Component)this).GetComponent<LookatMe>().rotationRange = new Vector2((float)0, (float)0);
			lookin = false;
		}
	}

	public virtual IEnumerator SayShit()
	{
		// waitin stops a second loop from overlapping a pending wait.
		while (lookin && !waitin)
		{
			waitin = true;
			yield return new WaitForSeconds(UnityEngine.Random.Range((float)7, (float)16));
			if (lookin)
			{
				((Component)this).GetComponent<AudioSource>().PlayOneShot(soundsToSay[UnityEngine.Random.Range(0, ((Array)soundsToSay).Length)], (float)1);
			}
			waitin = false;
		}
	}

	public virtual void Main()
	{
	}
}
