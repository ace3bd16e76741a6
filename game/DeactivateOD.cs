/*
 * Each frame activates obj while the Player-tagged object is within 30 units, inclusive, and
 * deactivates it otherwise.
 */
using UnityEngine;

[System.Serializable]
public class DeactivateOD : MonoBehaviour {

	public GameObject obj;
	
	// Update is called once per frame
	public virtual void  Update (){
 	
		float dist = Vector3.Distance(GameObject.FindWithTag("Player").transform.position,transform.position);
		
		if(dist <= 30)
			obj.SetActive(true);
		else
			obj.SetActive(false);
	}
}
