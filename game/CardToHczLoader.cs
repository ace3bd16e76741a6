/*
 * Shows a random load screen and loads the "hcz" scene when the player presses Fire1 inside this
 * trigger, then removes itself once loading ends. OnTriggerStay shows the prompt. On a press it
 * picks a texture, swaps the music, waits one second and calls Load. Load starts an asynchronous
 * single-mode load and sets the flag that Update polls. Start marks the object to survive scene
 * loads, so Update keeps polling after the old scene is gone and destroys the object when the
 * operation reports done.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

[System.Serializable]
public class CardToHczLoader : MonoBehaviour
{
    public GameObject interactor;
    public AudioSource musicLoad;
    public GameObject loadScreen;
    public Texture2D[] clips;
    public int clipIndex;
    public AudioSource ambientMus;
    public AsyncOperation async;
    public bool loadDatShit = false;
    
    public void Start()
    {
    	DontDestroyOnLoad(this);

    }
    
    public void Load()
    {
        async = SceneManager.LoadSceneAsync("hcz",LoadSceneMode.Single);
        Debug.Log("Async scene loading has begun.");
        loadDatShit = true;
    }

    public void Update()
    {
        if(loadDatShit)
        {
            Debug.Log("Async scene loading is in process...");
            // async is only read here after Load has assigned it, because Load sets the flag in
            // the same call.
            if(async.isDone)
            {
                Debug.Log("Async scene loading has finished, old scene has been unloaded");
                Destroy(this.gameObject);
            }
        }
    }

    public IEnumerator OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            interactor.SetActive(true);
            // The load screen shows from the first press, so a later press does not load again.
            if(Input.GetButtonDown("Fire1") && !loadScreen.activeSelf)
            {
                // Integer Random.Range excludes the maximum, so with 4 textures the index is 0 to
                // 3.
                clipIndex = Random.Range(0,clips.Length);
                loadScreen.SetActive(true);
                loadScreen.GetComponent<Renderer>().material.mainTexture = clips[clipIndex];
                ambientMus.Stop();
                GetComponent<AudioSource>().Play();
                musicLoad.Play();
                yield return new WaitForSeconds(1);
                Load();
            }
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "Player")
        interactor.SetActive(false);
        
    }

}
