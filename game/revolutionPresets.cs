/*
 * Hover button that, on mouse release, shows the options screen, hides the textos object and plays
 * its sound.
 */
using System;
using UnityEngine;

[Serializable]
public class revolutionPresets : MonoBehaviour
{
	public Color colorStart;

	public Color colorEnd;

	public GameObject optionsScreen;

	public GameObject textos;

	public virtual void OnMouseOver()
	{
		GetComponent<Renderer>().material.color = colorEnd;

		// Fires on button release, not press, and only while the pointer is still over the button.
		if (Input.GetMouseButtonUp(0))
		{
			this.optionsScreen.SetActive(true);
			this.textos.SetActive(false);
			GetComponent<AudioSource>().Play();
		}
	}

	public virtual void OnMouseExit()
	{
		GetComponent<Renderer>().material.color = colorStart;
	}

}
