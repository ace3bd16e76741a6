/*
 * Each time this object is enabled, activates toenable and deactivates buildings and car.
 */
using System;
using UnityEngine;

[Serializable]
public class enablThatShit : MonoBehaviour
{
	public GameObject toenable;

	public GameObject car;

	public GameObject buildings;

	public virtual void OnEnable()
	{
		toenable.SetActive(true);
		buildings.SetActive(false);
		car.SetActive(false);
	}
}
