/*
 * On the first Player entry, plays this object's sound and activates smok 0.05 seconds later; the
 * on flag blocks any repeat.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
[Serializable]
public class burstsc : MonoBehaviour
{
    public GameObject smok;

    public bool on;

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && !on)
        {
            on = true;
            GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(0.05f);
            smok.SetActive(true);
        }
    }
}
