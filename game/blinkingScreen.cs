/*
 * Alternates this renderer's material between material1 and material2, holding each for waitTime
 * seconds (1 by default), indefinitely.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
[Serializable]
public class blinkingScreen : MonoBehaviour
{
    public Material material1;

    public Material material2;

    public float waitTime;

    public blinkingScreen()
    {
        waitTime = 1f;
    }

    public virtual void Start()
    {
        StartCoroutine(Blink());
    }

    public virtual IEnumerator Blink()
    {
        GetComponent<Renderer>().material = material1;
        yield return new WaitForSeconds(waitTime);
        GetComponent<Renderer>().material = material2;
        yield return new WaitForSeconds(waitTime);
        // Calling Start again launches a fresh Blink coroutine, which keeps the alternation going.
        Start();
    }
}
