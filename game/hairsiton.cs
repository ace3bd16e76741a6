using System;
using Boo.Lang;
using UnityEngine;
using Object = System.Object;

[Serializable]
public class hairsiton : MonoBehaviour
{
	public bool fuck;

	public hairsiton() : base()
	{
	}

	public virtual void LateUpdate()
	{
		if (fuck)
		{
			// Eases toward the fixed seat point. Each frame covers 3*deltaTime of the gap, about
			// 5% at 60 fps.
			GameObject.FindWithTag("Player").transform.position = Vector3.Lerp(GameObject.FindWithTag("Player").transform.position, new Vector3((float)419.2, (float)22, (float)264.1), Time.deltaTime * (float)3);
			// Yaw moves a third of the way to 165 each frame. For example, from 15 it goes to 65.
			float num = GameObject.FindWithTag("Player").transform.eulerAngles.y + (-GameObject.FindWithTag("Player").transform.eulerAngles.y + (float)165) / (float)3;
			Vector3 eulerAngles = GameObject.FindWithTag("Player").transform.eulerAngles;
			eulerAngles.y = num;
			GameObject.FindWithTag("Player").transform.eulerAngles = eulerAngles;
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		// fuck latches, so both animation triggers fire only on the first contact.
		if (((Component)other).gameObject.tag == "Player" && !fuck)
		{
			((Component)this).GetComponent<Animator>().SetTrigger(Animator.StringToHash("dothemario"));
			GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger(Animator.StringToHash("may"));
			fuck = true;
		}
	}

	public virtual void Main()
	{
	}
}
