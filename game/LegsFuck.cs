/*
 * Empty behaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class LegsFuck : MonoBehaviour
{

	public void Start()
	{

	}

	public void Update()
	{

	}
}
