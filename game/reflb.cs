using System;
using UnityEngine;

[Serializable]
public class reflb : MonoBehaviour
{
	public Color colorStart;

	public Color colorEnd;

	public object optionScript;

	public bool check;

	public Material yes;

	public Material OffMaterial;

	// The material last put on the renderer. It is swapped only on a change, so the hover
	// tint on it stays.
	private Material shown;

	public reflb()
	{
		// The toggle starts on.
		check = true;
	}

	/// <summary>
	/// Each frame pushes check into optbut.eyead, so any other write to eyead is overwritten on the
	/// next frame.
	/// </summary>
	public virtual void Update()
	{
		optbut options = (optbut)GameObject.Find("optdlyacih").GetComponent(typeof(optbut));
		if (check)
		{
			if (shown != yes) GetComponent<Renderer>().material = shown = yes;
			options.eyead = true;
		}
		if (!check)
		{
			if (shown != OffMaterial) GetComponent<Renderer>().material = shown = OffMaterial;
			options.eyead = false;
		}
	}

	public virtual void OnMouseOver()
	{
		GetComponent<Renderer>().material.color = colorEnd;
		if (Input.GetMouseButtonDown(0))
		{
			GetComponent<Renderer>().material.color = colorStart;
			// Each press flips the toggle once. The hover tint comes back on the next OnMouseOver.
			check = !check;
		}
	}

	public virtual void OnMouseExit()
	{
		GetComponent<Renderer>().material.color = colorStart;
	}

}
