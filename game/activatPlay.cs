/*
 * Holds the player object back until 62 seconds pass or Submit is released, then activates it and
 * deactivates this object. While this object is active, Update also locks and hides the cursor
 * every frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class activatPlay : MonoBehaviour
{
    public GameObject player;

    public IEnumerator Start()
    {
        yield return new WaitForSeconds(62);
        player.SetActive(true);
        this.gameObject.SetActive(false);
    }

    public void Update()
    {
        Screen.lockCursor = true;
        Cursor.visible = false;
        if(Input.GetButtonUp("Submit"))
        {
            player.SetActive(true);
            this.gameObject.SetActive(false);
        }
    }
}
