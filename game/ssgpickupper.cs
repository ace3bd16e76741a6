/*
 * While the player stays in the trigger, activates WeaponObject and destroys this pickup, so it
 * works once.
 */
using System;
using UnityEngine;

[Serializable]
public class ssgpickupper : MonoBehaviour
{
	public GameObject WeaponObject;

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			WeaponObject.SetActive(true);
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
