/*
 * The first time the player stays in the trigger, fires two Animator triggers and sets the flag.
 * From then on, every LateUpdate pulls the player toward a fixed position and yaw.
 */
using System;
using UnityEngine;

[Serializable]
public class hairsiton : MonoBehaviour
{
	public bool fuck;

	public virtual void LateUpdate()
	{
		if (fuck)
		{
			// Lerping by deltaTime times 3 closes about 5% of the gap per frame at 60 fps.
			GameObject.FindWithTag("Player").transform.position = Vector3.Lerp(GameObject.FindWithTag("Player").transform.position, new Vector3(419.2f, 22, 264.1f), Time.deltaTime * 3);
			// Yaw moves a third of the way to 165 degrees each frame, so 45 becomes 85.
			float yaw = GameObject.FindWithTag("Player").transform.eulerAngles.y + (-GameObject.FindWithTag("Player").transform.eulerAngles.y + 165) / 3;
			Vector3 eulerAngles = GameObject.FindWithTag("Player").transform.eulerAngles;
			eulerAngles.y = yaw;
			GameObject.FindWithTag("Player").transform.eulerAngles = eulerAngles;
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Player" && !fuck)
		{
			GetComponent<Animator>().SetTrigger(Animator.StringToHash("dothemario"));
			GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger(Animator.StringToHash("may"));
			fuck = true;
		}
	}
}
