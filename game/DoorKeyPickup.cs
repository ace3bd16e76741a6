using System;
using UnityEngine;

[System.Serializable]
public class DoorKeyPickup : MonoBehaviour
{
	public DoorBehCZ theScript;
	public GameObject interactor;
	public void  OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			if(Input.GetButtonDown("Fire1"))
			{
				// The sound plays on its own object, as the key's source goes with the key.
				AudioSource.PlayClipAtPoint(GetComponent<AudioSource>().clip, transform.position);
				// Unlocks the door and hides the prompt; destroying the key makes this run only
				// once.
				theScript.locked = false;
				interactor.SetActive(false);
            		Destroy(this.gameObject);

			}
		}
		

	}

	/// <summary>
	/// The prompt is shown only while the player is inside the trigger.
	/// </summary>
	public void  OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		interactor.SetActive(true);
	}
	public void  OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		interactor.SetActive(false);
	}
}
