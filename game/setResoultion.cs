/*
 * Clamps the window to at least 160x120, and on click applies the width and height held by two
 * customInputF fields.
 */
using System;
using UnityEngine;

[Serializable]
public class setResoultion : MonoBehaviour
{
	public GameObject screenWidth;

	public GameObject screenHeight;

	public Color colorStart;

	public Color colorEnd;

	public virtual void Update()
	{
		// If either side is too small, both are reset. For example, 100x500 becomes 160x120 and
		// both fields are rewritten to match.
		if (Screen.width < 160 || Screen.height < 120)
		{
			((customInputF)this.screenWidth.GetComponent(typeof(customInputF))).amount = 160;
			((customInputF)this.screenHeight.GetComponent(typeof(customInputF))).amount = 120;
			// Keeps the current fullscreen mode while resizing.
			Screen.SetResolution(160, 120, Screen.fullScreen);
		}
	}

	public virtual void OnMouseOver()
	{
		GetComponent<Renderer>().material.color = colorEnd;
		if (Input.GetMouseButtonDown(0))
		{
			GetComponent<AudioSource>().Play();
			// Reads each field's amount at the moment of the click, so values typed in since then
			// are applied.
			Screen.SetResolution(((customInputF)this.screenWidth.GetComponent(typeof(customInputF))).amount, ((customInputF)this.screenHeight.GetComponent(typeof(customInputF))).amount, Screen.fullScreen);
		}
	}

	public virtual void OnMouseExit()
	{
		GetComponent<Renderer>().material.color = colorStart;
	}

}
