/*
 * Plays this object's sound the first time a Player-tagged collider enters its trigger, and not
 * again after that.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
[Serializable]
public class activateSound : MonoBehaviour
{
    public bool needPlay;

    public activateSound()
    {
        // Starts armed and is cleared after the first play.
        needPlay = true;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && needPlay)
        {
            GetComponent<AudioSource>().Play();
            needPlay = false;
        }
    }
}
