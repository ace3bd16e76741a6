/*
 * Tilts the object about its local x axis by the loudness of the audio clip. Every updateStep
 * seconds, LateUpdate averages the absolute values of sampleDataLength samples read from the
 * current playback position. Each frame it sets the x angle to xRot plus that average times
 * thruste.
 */
using UnityEngine;

public class lipfuck : MonoBehaviour
{


    public AudioSource audioSource;
    public float updateStep = 0.1f;
    public int sampleDataLength = 1024;



    private float currentUpdateTime;

    public float clipLoudness;
    public float thruste;


    private float[] clipSampleData;


    public float xRot;




    void Awake()
    {


        if (!audioSource)
        {


            // This only logs an error; a missing source still makes LateUpdate throw.
            Debug.LogError(GetType() + ".Awake: there was no audioSource set.");


        }



        clipSampleData = new float[sampleDataLength];
    }




    void LateUpdate()
    {


        currentUpdateTime += Time.deltaTime;
        if (currentUpdateTime >= updateStep)
        {


            currentUpdateTime = 0f;
            audioSource.clip.GetData(clipSampleData, audioSource.timeSamples);
            clipLoudness = 0f;
            foreach (var sample in clipSampleData)
            {


                clipLoudness += Mathf.Abs(sample);


            }
            // For samples in -1..1 the mean lies in 0..1. A mean of 0.2 with thruste 50 adds 10
            // degrees.
            clipLoudness /= sampleDataLength;
        }
        transform.localRotation = Quaternion.Euler(xRot + clipLoudness * thruste, 0, 0);






    }
}
