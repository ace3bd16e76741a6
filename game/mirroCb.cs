/*
 * Places this object every frame by taking x from xCor, y from yCor and z from zCor.
 */
using System;
using UnityEngine;

[Serializable]
public class mirroCb : MonoBehaviour
{
	public Transform xCor;

	public Transform yCor;

	public Transform zCor;

	public virtual void Update()
	{
		base.transform.position = new Vector3(this.xCor.position.x, this.yCor.position.y, this.zCor.position.z);
	}

}
