/*
 * Pushes random torque on the rigidbody every frame about each of its local axes, making it
 * jitter.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class randDorr1 : MonoBehaviour
{
	public virtual void Update()
	{
		// Integer Range excludes 5, so each factor is from -5 to 4.
		GetComponent<Rigidbody>().AddTorque(base.transform.up * Random.Range(-5, 5));
		GetComponent<Rigidbody>().AddTorque(base.transform.right * Random.Range(-5, 5));
		GetComponent<Rigidbody>().AddTorque(base.transform.forward * Random.Range(-5, 5));
	}

}
