/*
 * Steps a UI Image through sprites once at 0.1 seconds per frame. On FinalSprite it waits 0.1
 * seconds, destroys toDestr, then waits the usual 0.1 seconds.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class debrisAnim : MonoBehaviour
{
	public Sprite[] sprites;

	public Sprite FinalSprite;

	public GameObject toDestr;

	public virtual IEnumerator Start()
	{
		int i = 0;
		Sprite[] frames = sprites;
		int count = frames.Length;
		while (i < count)
		{
			GetComponent<Image>().sprite = frames[i];
			// Example: four frames with the third as FinalSprite take 0.5 s, and toDestr goes at
			// 0.3 s.
			if (frames[i] == FinalSprite)
			{
				yield return new WaitForSeconds(0.1f);
				UnityEngine.Object.Destroy(toDestr);
			}
			yield return new WaitForSeconds(0.1f);
			i++;
		}
	}
}
