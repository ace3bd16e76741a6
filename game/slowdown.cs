/*
 * On start, sets the global time scale to 0.3, slowing all scaled time.
 */
using UnityEngine;

[System.Serializable]
public class slowdown : MonoBehaviour
{
	public void  Start()
	{
	Time.timeScale = 0.3f;
	}
}
