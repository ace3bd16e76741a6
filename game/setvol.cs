/*
 * Keeps the slider on this object in sync with the stored "volume" preference.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class setvol : MonoBehaviour
{
	public virtual void Awake()
	{
		// With no saved key, GetFloat returns 0, so the slider starts at zero.
		GetComponent<Slider>().value = PlayerPrefs.GetFloat("volume");
	}

	/// <summary>
	/// Saves the current slider value under "volume".
	/// </summary>
	public virtual void SetVolume()
	{
		PlayerPrefs.SetFloat("volume", GetComponent<Slider>().value);
	}

}
