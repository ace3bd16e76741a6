/*
 * While the player stands in the trigger, shows the interaction prompt and sets the Animator's
 * "nuke" trigger on each Fire1 press. Leaving the trigger hides the prompt.
 */
using UnityEngine;

[System.Serializable]
public class NukeButton : MonoBehaviour
{
    public GameObject interactor;
    public Animator anim;
    public void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            if(Input.GetButtonDown("Fire1"))
            {
                anim.SetTrigger("nuke");
            }
            interactor.SetActive(true);
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            interactor.SetActive(false);
        }
    }
}
