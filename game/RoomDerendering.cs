/*
 * Hides this object's renderer while the Player-tagged object is more than 30 units away, and
 * shows it again within that distance. The player is looked up by tag every frame.
 */
using UnityEngine;

public class RoomDerendering : MonoBehaviour {

	
	public void Update ()
	{
	float distance = Vector3.Distance(GameObject.FindWithTag("Player").transform.position, transform.position);

	if (distance > 30)
	{
		GetComponent<Renderer>().enabled = false;
	}
	else
	{
		GetComponent<Renderer>().enabled = true;
	}
	}
}
