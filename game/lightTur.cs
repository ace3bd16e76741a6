/*
 * Two seconds after the scene starts, turns on the attached Light and plays the attached audio.
 */
using UnityEngine;
using System.Collections;

public class lightTur : MonoBehaviour
{


    IEnumerator Start()
    {


        yield return new WaitForSeconds(2);
        GetComponent<Light>().enabled = true;
        GetComponent<AudioSource>().Play();
    }
}
