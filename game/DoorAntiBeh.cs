/*
 * Shows the interactor object while a Player-tagged collider is inside this trigger and hides it
 * on exit; pressing Fire1 during the stay plays this object's AudioSource.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
[Serializable]
public class DoorAntiBeh : MonoBehaviour
{
    public GameObject interactor;

    public virtual void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Presses made outside the trigger are ignored.
            if (Input.GetButtonDown("Fire1"))
            {
                GetComponent<AudioSource>().Play();
            }
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            interactor.SetActive(true);
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            interactor.SetActive(false);
        }
    }
}
