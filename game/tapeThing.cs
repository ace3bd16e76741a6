/*
 * Tape button that starts or stops its own sound on click, fading the menu music out while it
 * plays and back in when it stops.
 */
using System;
using UnityEngine;

[Serializable]
public class tapeThing : MonoBehaviour
{
	public AudioSource menuMusic;

	public bool playing;

	public Color colorStart;

	public Color colorEnd;

	public virtual void OnMouseDown()
	{
		// The flag is flipped only after both checks, so exactly one branch runs per click.
		if (!this.playing)
		{
			GetComponent<AudioSource>().Play();
		}
		if (this.playing)
		{
			GetComponent<AudioSource>().Stop();
		}
		this.playing = !this.playing;
	}

	public virtual void Update()
	{
		if (this.playing)
		{
			// Volume changes by 0.5 per second, so a full fade from 1 to 0 takes two seconds.
			this.menuMusic.volume = this.menuMusic.volume + -0.5f * Time.deltaTime;
		}
		if (!this.playing)
		{
			// Runs every frame while stopped, so the music keeps rising after its earlier level
			// has returned.
			this.menuMusic.volume = this.menuMusic.volume + 0.5f * Time.deltaTime;
		}
	}

	public virtual void OnMouseOver()
	{
		GetComponent<Renderer>().material.color = colorEnd;
	}

	public virtual void OnMouseExit()
	{
		GetComponent<Renderer>().material.color = colorStart;
	}

}
