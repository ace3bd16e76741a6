/*
 * While the player stands in this trigger, LateUpdate sets the player's height to 0.32 above this
 * object each frame and keeps their x and z.
 */
using UnityEngine;

[System.Serializable]
public class elevMove : MonoBehaviour
{
public bool onTrigger;
	public void  LateUpdate()
	{
		if(onTrigger)
		{
		GameObject.FindWithTag ("Player").transform.position =new Vector3(GameObject.FindWithTag ("Player").transform.position.x,transform.position.y+0.32f,GameObject.FindWithTag ("Player").transform.position.z);
		}
	}

	public void  OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		onTrigger = true;
	}

	public void  OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		onTrigger = false;
	}  
}
