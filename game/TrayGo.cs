/*
 * Runs a scripted sequence when the player holds Fire1 in the trigger. The tray rises and its
 * texture scrolls, then sounds and announcement animations play, a message is written to the text
 * mesh, and the next door's DoorBehaviour is switched on. didthing holds the phase: 0 while idle,
 * 1 while the tray moves, and 2 from the announcement on. The prompt handlers act only at 0, so
 * the prompt stays hidden after use.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TrayGo : MonoBehaviour
{
    public GameObject interactor;
    public Transform tray;
    public int didthing = 0;
    public Renderer tram;
    public float factor=1;
    public float offs;
    public Animator anim, animc;
    public GameObject nextDoor;
    public AudioSource muzofon,brchd;
    public TextMesh fuckerbitch;
    public AudioSource YOUPIECEOFFUCKINGSHIT;
    public Animator iSincerelyHopeThatYouWillDieInExtremePainAndSuffering;

    public IEnumerator OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "Player" && Input.GetButton("Fire1") && didthing == 0)
        {
            // didthing is set before the first yield, so later trigger-stay calls fail the
            // didthing == 0 check and cannot start a second run.
            didthing = 1;
            print("yo");
            interactor.SetActive(false);
            GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(3.5f);
            brchd.Play();
            yield return new WaitForSeconds(0.5f);
            GetComponent<AudioSource>().Stop();
            didthing = 2;
            anim.SetTrigger("announcement");
            animc.SetTrigger("oshit");
            yield return new WaitForSeconds(4);
            fuckerbitch.text = "GET TO YOUR ROOM AND ASK THE \nGLOBAL  CHAT FOR INFORMATION";
            YOUPIECEOFFUCKINGSHIT.Play();
            iSincerelyHopeThatYouWillDieInExtremePainAndSuffering.SetTrigger("object");
            nextDoor.GetComponent<DoorBehaviour>().enabled = true;
            muzofon.Play();
        }
    }

    public void Update()
    {
        if(didthing == 1)
        {
            // offs grows by 0.1 each frame. At factor 1, after 10 frames both texture maps sit at
            // a y offset of -1.
            offs += 0.1f;
            tram.material.SetTextureOffset("_MainTex", new Vector2(0,-offs/factor));
            tram.material.SetTextureOffset("_DetailAlbedoMap", new Vector2(0,-offs/factor));
            // The tray rises along this object's up axis at one unit per second for the 4 seconds
            // that phase 1 lasts (3.5 + 0.5).
            tray.position += transform.up*1*Time.deltaTime;
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player" && didthing == 0)
        {
            interactor.SetActive(true);
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "Player" && didthing == 0)
        {
            interactor.SetActive(false);
        }
    }
}
