/*
 * On any trigger entry, plays the assigned source and waits for its clip length. It then plays
 * this object's own source, waits for that clip length and destroys the object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlaySndShotup : MonoBehaviour
{
    public AudioSource ShotupAudioSource;
    
    public IEnumerator OnTriggerEnter()
    {
        ShotupAudioSource.Play();
        yield return new WaitForSeconds(ShotupAudioSource.clip.length);
        GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
        Destroy(this.gameObject);
    }
}
