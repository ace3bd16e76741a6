/*
 * Fires a Bullet copy from Spawn's position and rotation when Fire1 is pressed.
 */
using UnityEngine;

public class Shoot : MonoBehaviour {


public Transform Bullet;
public Transform Spawn;

public int Force = 4000;

public void Shot ()
{
Transform clone = Instantiate(Bullet, Spawn.position, Spawn.rotation) as Transform;
// The push follows this object's forward, not Spawn's.
clone.GetComponent<Rigidbody>().AddForce(transform.forward * Force);
}

public void Update()
{
if (Input.GetButtonDown ("Fire1"))
{
Shot ();
}
}

}
