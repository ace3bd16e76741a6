/*
 * Hover button that tints itself while the mouse is over it and quits the game when it is clicked.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class QuitButtonBehaviour : MonoBehaviour
{
	public Color colorStart;

	public Color colorEnd;

	/// <summary>
	/// Unity runs this as a coroutine on each hovered frame. A left click plays the click sound,
	/// and the one-second wait gives it time to be heard before quitting.
	/// </summary>
	public virtual IEnumerator OnMouseOver()
	{
		GetComponent<Renderer>().material.color = colorEnd;

		if (Input.GetMouseButtonDown(0))
		{
			GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(1f);
			Application.Quit();
		}
	}

	public virtual void OnMouseExit()
	{
		GetComponent<Renderer>().material.color = colorStart;
	}

}
