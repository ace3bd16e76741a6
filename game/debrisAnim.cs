using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;

[Serializable]
public class debrisAnim : MonoBehaviour
{
	public Sprite[] sprites;

	public Sprite FinalSprite;

	public GameObject toDestr;

	public debrisAnim() : base()
	{
	}

	public virtual IEnumerator Start()
	{
		int i = 0;
		Sprite[] array = sprites;
		int num = ((Array)array).Length;
		while (i < num)
		{
			((Component)this).GetComponent<Image>().sprite = array[i];
			// Showing FinalSprite also destroys toDestr after an extra 0.1 s, and playback then
			// continues.
			if ((UnityEngine.Object)array[i] == (UnityEngine.Object)FinalSprite)
			{
				yield return new WaitForSeconds((float)0.1);
				UnityEngine.Object.Destroy(toDestr);
			}
			// Each sprite holds for 0.1 s.
			yield return new WaitForSeconds((float)0.1);
			i++;
		}
	}

	public virtual void Main()
	{
	}
}
