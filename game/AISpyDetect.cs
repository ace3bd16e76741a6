using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Boo.Lang;
using UnityScript;
using UnityScript.Lang;

[System.Serializable]
public class AISpyDetect : MonoBehaviour
{
	public Transform target;
	public bool CanFollowTarget;

	public virtual void Awake()
	{
		// Only one object tagged AISpy is tracked.
		target = ((UnityEngine.GameObject)UnityEngine.GameObject.FindWithTag(@"AISpy")).transform;
	}

	public virtual void Update()
	{
		UnityEngine.Vector3 forward = (UnityEngine.Vector3)((UnityEngine.Vector3)((Component)this.transform).transform.forward);
		UnityEngine.Vector3 v = (UnityEngine.Vector3)((UnityEngine.Vector3)(target.position - ((Component)this).transform.position));
		// Angle from this object's forward to the spy; at 90 degrees or more the spy is beside or
		// behind, so following is allowed.
		float num = UnityEngine.Vector3.Angle((UnityEngine.Vector3)v, (UnityEngine.Vector3)forward);
		if ((float)num >= (float)90)
		{
			CanFollowTarget = true;
		}
		else
		{
			CanFollowTarget = false;
		}
	}
}
