using UnityEngine;
using System.Collections;

/// <summary>
/// A door that works as DoorBehaviour but ignores Fire1 while locked. DoorKeyPickup unlocks it.
/// </summary>
[System.Serializable]
public class DoorBehCZ : DoorBehaviour {

	public bool locked = true;

	public override IEnumerator OnTriggerStay ( Collider other  ){
		if(locked)
			yield break;
		IEnumerator door = base.OnTriggerStay(other);
		while(door.MoveNext())
			yield return door.Current;
	}
}
