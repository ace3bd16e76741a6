/*
 * When a Player-tagged collider enters, sends the agent's NavMeshAgent toward target and destroys
 * the agent object three seconds later.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
[Serializable]
public class sasha : MonoBehaviour
{
    public GameObject agent;

    public Transform target;

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            agent.GetComponent<UnityEngine.AI.NavMeshAgent>().destination = target.position;
            // Each entry starts its own timer.
            yield return new WaitForSeconds(3);
            UnityEngine.Object.Destroy(agent);
        }
    }
}
