/*
 * Copies the objective TextMesh's text onto this object's TextMesh every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class setobjective : MonoBehaviour
{
	public TextMesh objective;

	public virtual void Update()
	{
		GetComponent<TextMesh>().text = objective.text;
	}
}
