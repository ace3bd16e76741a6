/*
 * Hover button that tints while hovered and, on a left click, raises the quality level if
 * shouldIncreaseLevel is set or lowers it if not.
 */
using System;
using UnityEngine;

[Serializable]
public class qualityb : MonoBehaviour
{
	public bool shouldIncreaseLevel;

	public Color colorStart;

	public Color colorEnd;

	public virtual void OnMouseOver()
	{
		GetComponent<Renderer>().material.color = colorEnd;
		if (Input.GetMouseButtonDown(0))
		{
			// The flag is read once per click, and exactly one of the two calls runs.
			if (shouldIncreaseLevel)
			{
				QualitySettings.IncreaseLevel();
			}
			if (!shouldIncreaseLevel)
			{
				QualitySettings.DecreaseLevel();
			}
		}
	}

	public virtual void OnMouseExit()
	{
		GetComponent<Renderer>().material.color = colorStart;
	}

}
