using System;
using UnityEngine;

[Serializable]
public class windb : MonoBehaviour
{
	public Color colorStart;

	public Color colorEnd;

	public object optionScript;

	public Material yes;

	public Material OffMaterial;

	// The material last put on the renderer. It is swapped only on a change, so the hover
	// tint on it stays.
	private Material shown;

	public virtual void Update()
	{
		optbut options = (optbut)GameObject.Find("optdlyacih").GetComponent(typeof(optbut));
		// The indicator reads the real Screen.fullScreen every frame, so it also follows changes
		// made elsewhere. yes means windowed.
		if (!Screen.fullScreen)
		{
			if (shown != yes) GetComponent<Renderer>().material = shown = yes;
		}
		if (Screen.fullScreen)
		{
			if (shown != OffMaterial) GetComponent<Renderer>().material = shown = OffMaterial;
		}
	}

	public virtual void OnMouseOver()
	{
		GetComponent<Renderer>().material.color = colorEnd;
		if (Input.GetMouseButtonDown(0))
		{
			GetComponent<Renderer>().material.color = colorStart;
			// Flips the display mode, and the indicator picks it up on a later Update.
			Screen.fullScreen = !Screen.fullScreen;
		}
	}

	public virtual void OnMouseExit()
	{
		GetComponent<Renderer>().material.color = colorStart;
	}

}
