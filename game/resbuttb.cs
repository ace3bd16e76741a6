/*
 * Resumes the game on enable: it restores normal time, locks and hides the cursor, then
 * deactivates itself so it can be enabled again.
 */
using System;
using UnityEngine;

[Serializable]
public class resbuttb : MonoBehaviour
{
	public virtual void OnEnable()
	{
		Time.timeScale = 1f;
		Screen.lockCursor = true;
		Cursor.visible = false;
		base.gameObject.SetActive(false);
	}

}
