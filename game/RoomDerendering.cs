using UnityEngine;

public class RoomDerendering : MonoBehaviour {

	
	public void Update ()
	{
	float distanc = Vector3.Distance(GameObject.FindWithTag("Player").transform.position, transform.position);

	if (distanc > 30)
	{
		// Only the renderer is switched off beyond 30 units; colliders and scripts keep running.
		GetComponent<Renderer>().enabled = false;
	}
	else
	{
		GetComponent<Renderer>().enabled = true;
	}
	}
}
