/*
 * Key handler: M switches the renderer to the movie texture and mutes other sources, O saves this
 * position and P restores it.
 */
using System;
using UnityEngine;

[Serializable]
public class playMinutka : MonoBehaviour
{
	public MovieTexture movTexture;

	public AudioSource music;

	public virtual void Update()
	{
		if (Input.GetKeyDown("m"))
		{
			// Stopping first makes the movie restart from the beginning rather than resume.
			this.movTexture.Stop();
			GetComponent<Renderer>().material.mainTexture = this.movTexture;

			this.movTexture.Play();
			GetComponent<AudioSource>().Play();
			// Disables the VideoPlayer and the music source so they don't play over the movie and
			// its audio.
			GetComponent<UnityEngine.Video.VideoPlayer>().enabled = false;
			this.music.enabled = false;
		}
		if (Input.GetKeyDown("o"))
		{
			// Stores the current world position under "Position" in a SaveData named "dam".
			SaveData saveData = new SaveData("dam");
			saveData["Position"] = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z);
		}
		if (Input.GetKeyDown("p"))
		{
			// Moves the object only when the stored value is a Vector3.
			if (SaveData.Load("dam")["Position"] is Vector3 position)
				base.transform.position = position;
		}
	}

}
