using UnityEngine;

public class mysterDraw : MonoBehaviour {

	public GameObject[] objects;

	// Use this for initialization
	void Start () {
		// The integer Range excludes its maximum, so exactly one element is enabled; an empty
		// array throws.
		objects[Random.Range(0, objects.Length)].SetActive(true);
	}

}
