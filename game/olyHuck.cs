using UnityEngine;

public class olyHuck : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// A new random rotation every frame, in whole degrees from 0 to 359 per axis.
		transform.eulerAngles = new Vector3(Random.Range(0,360),Random.Range(0,360),Random.Range(0,360));
	}
}
