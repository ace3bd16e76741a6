/*
 * Freezes a door while this object is active and hands it back once the player touches this
 * trigger. OnEnable turns off the door's DoorBehaviour and Animator. The player's first trigger
 * stay turns both back on and deactivates this object.
 */
using UnityEngine;

[System.Serializable]
public class doorBoi : MonoBehaviour
{
	public GameObject doorToClose;
	public void OnEnable()
	{
		doorToClose.GetComponent<DoorBehaviour>().enabled=false;
		doorToClose.GetComponent<Animator>().enabled=false;
	}

	public void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag=="Player")
		{
			doorToClose.GetComponent<DoorBehaviour>().enabled=true;
			doorToClose.GetComponent<Animator>().enabled=true;
			this.gameObject.SetActive(false);
		}
	}
}
