/*
 * Springs a one-time jump scare when the player enters the trigger while the linked door's
 * Animator is in the doorclose state. A roll above chance is needed. With chance 0.7 that is about
 * 30% per entry, and a roll of exactly 0.7 does not trigger.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ScpAmbush : MonoBehaviour
{
    public bool Triggered = false;
    public GameObject ScpObject;
    public GameObject JumpScareObject;
    public float myAsshole;
    public float chance = 0.7f;
    public GameObject doorToClose;

    public IEnumerator OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            myAsshole = Random.value;
            if(!(myAsshole <= chance) && !Triggered)
            {
                if(doorToClose.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("doorclose"))
                {
                    // Triggered is set before the first yield, so a later entry cannot start the
                    // scare again. The scare object stays visible for 0.15 seconds.
                    Triggered=true;
                    GetComponent<AudioSource>().Play();
                    ScpObject.SetActive(true);
                    JumpScareObject.SetActive(true);
                    yield return new WaitForSeconds(0.15f);
                    JumpScareObject.SetActive(false);
                }
            }
        }
    }
}
