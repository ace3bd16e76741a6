/*
 * Runs a timed shock cycle while anything is in the trigger. If the player is inside during the
 * shock phase, the Player-tagged Animator gets the "necksnap" trigger. state goes from 1 to 2
 * after 0.5 seconds and to 3 after another 0.6. After 0.4 seconds more the power-up sound plays,
 * and one second later state returns to 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class teslaScript : MonoBehaviour
{
    public AudioClip shock,windUp,powerUp;
    public int state = 0;
    
    public IEnumerator OnTriggerEnter()
    {
        if(state==0)
        {
            state++;
            GetComponent<AudioSource>().PlayOneShot(windUp);
            yield return new WaitForSeconds(0.5f);
            state++;
            GetComponent<Animation>().Play();
            GetComponent<AudioSource>().PlayOneShot(shock);
            yield return new WaitForSeconds(0.6f);
            state++;

            yield return new WaitForSeconds(0.4f);
            GetComponent<AudioSource>().PlayOneShot(powerUp);
            yield return new WaitForSeconds(1);
            state = 0;
        }
    }

    public void OnTriggerStay(Collider other)
    {
        // A new coroutine starts on every physics step, but only one that finds state at 0 does
        // anything, so one cycle runs at a time.
        StartCoroutine(OnTriggerEnter());
        // state is 2 only during the 0.6 seconds after the shock sound, so the player is caught
        // only in that window.
        if(other.gameObject.tag == "Player" && state == 2)
            GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger("necksnap");
    }
}
