/*
 * Plays a movie texture on a target material, with its audio, and keeps it in step with pause.
 */
using System;
using UnityEngine;

[Serializable]
public class playMovie : MonoBehaviour
{
	public MovieTexture movTexture;

	public bool loop;

	public Material material;

	public virtual void Start()
	{
		// With no material set, the movie goes on this renderer's own material instead.
		if (this.material == null)
		{
			GetComponent<Renderer>().material.mainTexture = this.movTexture;
		}
		else
		{
			this.material.mainTexture = this.movTexture;
		}
		this.movTexture.Play();
		GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Repeats the Start setup so the movie and its audio begin again each time the object is
	/// re-enabled.
	/// </summary>
	public virtual void OnEnable()
	{
		if (this.material == null)
		{
			GetComponent<Renderer>().material.mainTexture = this.movTexture;
		}
		else
		{
			this.material.mainTexture = this.movTexture;
		}
		this.movTexture.Play();
		GetComponent<AudioSource>().Play();
	}

	public virtual void LateUpdate()
	{
		// Pauses at time scale 0 and plays at 1. Other scales leave the movie as it is.
		if (Time.timeScale == 0)
		{
			this.movTexture.Pause();
		}
		if (Time.timeScale == 1f)
		{
			this.movTexture.Play();
		}
		// Copies the loop field to the movie every frame, so changes made at runtime apply.
		this.movTexture.loop = this.loop;
	}

}
