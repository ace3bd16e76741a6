/*
 * Runs a one-time sequence when the player stays in this trigger. It plays an animation trigger,
 * teleports the player after 2.6 seconds with fog end set to 10, then plays this object's sound
 * 2.4 seconds later.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
[Serializable]
public class FogSequenceTrigger : MonoBehaviour
{
    public bool on;

    public PlayRandomSoundFTTT RandomSound;

    public virtual IEnumerator OnTriggerStay(Collider other)
    {
        if (!on && other.gameObject.tag == "Player")
        {
            // This is set before the first yield, so later stay steps skip the sequence and
            // LateUpdate keeps RandomSound off from here on.
            on = true;
            GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger(Animator.StringToHash("3001"));
            yield return new WaitForSeconds(2.6f);
            GameObject.FindWithTag("Player").transform.position = new Vector3(-188, 0, -58);
            RandomSound.enabled = false;
            RenderSettings.fogEndDistance = 10;
            yield return new WaitForSeconds(2.4f);
            GetComponent<AudioSource>().Play();
        }
    }

    public virtual void LateUpdate()
    {
        if (on)
        {
            RandomSound.enabled = false;
        }
    }
}
