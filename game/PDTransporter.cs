/*
 * Every physics step that a Player-tagged collider stays in this trigger, moves the Player-tagged
 * object to destination.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
[Serializable]
public class PDTransporter : MonoBehaviour
{
    public Vector3 destination;

    public virtual void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameObject.FindWithTag("Player").transform.position = destination;
        }
    }
}
