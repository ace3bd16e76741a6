/*
 * Gives the rigidbody one random spin about its local up axis at start.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class randDorr : MonoBehaviour
{
	public virtual void Start()
	{
		// The int overload of Range excludes its maximum, so the factor is an integer from -10 to
		// 9.
		GetComponent<Rigidbody>().AddTorque(
				base.transform.up * Random.Range(-10, 10));
	}

}
