/*
 * Turns this object every frame to face the MainCamera-tagged object.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
[Serializable]
public class ssglook : MonoBehaviour
{

    public virtual void Update()
    {
        transform.LookAt(GameObject.FindWithTag("MainCamera").transform);
    }
}
