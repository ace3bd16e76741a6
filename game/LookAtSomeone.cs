/*
 * Turns this object every frame to face target, pitch included.
 */
using UnityEngine;

using UnityEngine.AI;

public class LookAtSomeone : MonoBehaviour
 {
public Transform target;

     public void Update()
     {
        transform.LookAt(target);
     }



}
