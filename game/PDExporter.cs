/*
 * Runs a one-time sequence for a player inside this trigger. It hides "oldboi", plays the "goaway"
 * animation trigger and teleports the player to destination facing yaw 90. After a long wait it
 * sets AnimationHandler1.stage to 2, updates the objective text, cues "Otvechator", moves the
 * referenced elevator transform and activates trooger. LateUpdate uses the on flag to hold the
 * player's facing and keep RandomSound enabled during a two-second window.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
[Serializable]
public class PDExporter : MonoBehaviour
{
    public Vector3 destination;

    public PlayRandomSoundFTTT RandomSound;

    public bool on;

    public Transform THEFUCKINGELEVATORYOUBITCH;

    public GameObject trooger;

    public bool done;

    public virtual IEnumerator OnTriggerStay(Collider other)
    {
        // Only the first stay step runs the sequence; the player stays inside until the teleport.
        if (other.gameObject.tag == "Player" && !done)
        {
            done = true;
            GameObject.Find("oldboi").SetActive(false);
            yield return new WaitForSeconds(0.1f);
            GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger(Animator.StringToHash("goaway"));
            yield return new WaitForSeconds(0.4f);
            // on is true only from the teleport until the 2-second wait ends, and LateUpdate pins
            // the yaw every frame during that time so the arrival facing stays fixed.
            on = true;
            GameObject.FindWithTag("Player").transform.position = destination;
            GameObject.FindWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);
            yield return new WaitForSeconds(0.1f);
            GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(2);
            on = false;
            // Counting from the start, 0.1 + 0.4 + 0.1 + 2 + 33 gives 35.6 seconds before the
            // stage change below.
            yield return new WaitForSeconds(33);
            ((AnimationHandler1)GameObject.FindWithTag("Player").GetComponent(typeof(AnimationHandler1))).stage = 2;
            GameObject.FindWithTag("Objective").GetComponent<TextMesh>().text = "GO TO THE BROKEN ELEVATOR\nSHAFT";
            GameObject.Find("Otvechator").GetComponent<AudioSource>().Play();
            GameObject.Find("Otvechator").GetComponent<Animator>().SetTrigger(Animator.StringToHash("object"));
            THEFUCKINGELEVATORYOUBITCH.localPosition = new Vector3(-15.5f, -1.17f, 3.89f);
            trooger.SetActive(true);
        }
    }

    public virtual void LateUpdate()
    {
        if (on)
        {
            RandomSound.enabled = true;
            GameObject.FindWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);
        }
    }
}
