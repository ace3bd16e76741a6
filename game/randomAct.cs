/*
 * Activates obj1 at start about 97% of the time and obj2 otherwise.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class randomAct : MonoBehaviour
{
	public GameObject obj1;

	public GameObject obj2;

	public virtual void Start()
	{
		// Random.value lies between 0 and 1, so only values above 0.97 pick obj2.
		float value = Random.value;
		if (value <= 0.97f)
		{
			this.obj1.SetActive(true);
		}
		else
		{
			this.obj2.SetActive(true);
		}
	}

}
