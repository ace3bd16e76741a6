/*
 * Turns this object each frame to face target horizontally, keeping its own height so it never
 * tilts.
 */
using UnityEngine;

public class helooksatu : MonoBehaviour
 {
public Transform target;


     public void Update()
     {
		transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
     }



}
