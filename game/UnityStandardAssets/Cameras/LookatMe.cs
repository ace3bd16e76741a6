using UnityEngine;

namespace UnityStandardAssets.Cameras
{
	/// <summary>
	/// Turns the head toward the Player every frame, kept within rotationRange degrees of its rest
	/// rotation: x across, y up and down. (0, 0) holds it at rest.
	/// </summary>
	public class LookatMe : MonoBehaviour
	{
		public Vector2 rotationRange;
		private Quaternion rest;

		public void Start()
		{
			rest = transform.localRotation;
		}

		public void LateUpdate()
		{
			Quaternion restWorld = transform.parent == null ? rest : transform.parent.rotation * rest;
			Vector3 local = Quaternion.Inverse(restWorld) * (GameObject.FindWithTag("Player").transform.position - transform.position);
			float yaw = Mathf.Clamp(Mathf.Atan2(local.x, local.z) * Mathf.Rad2Deg, -rotationRange.x / 2, rotationRange.x / 2);
			float pitch = Mathf.Clamp(-Mathf.Atan2(local.y, new Vector3(local.x, 0, local.z).magnitude) * Mathf.Rad2Deg, -rotationRange.y / 2, rotationRange.y / 2);
			transform.localRotation = rest * Quaternion.Euler(pitch, yaw, 0);
		}
	}
}
