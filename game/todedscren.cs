/*
 * On enable, starts an asynchronous Single-mode load of "uded"; Update polls the operation each
 * frame and destroys this object once it finishes.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
[Serializable]
public class todedscren : MonoBehaviour
{
    public AsyncOperation async;

    public bool loadDatShit;

    public virtual void Start()
    {
        // Keeps the object alive through the load so Update can keep polling.
        DontDestroyOnLoad(this);
    }

    public virtual void OnEnable()
    {
        Load();
    }

    public virtual void Load()
    {
        async = SceneManager.LoadSceneAsync("uded", LoadSceneMode.Single);
        print("Async scene loading has begun.");
        loadDatShit = true;
    }

    public virtual void Update()
    {
        // Before Load has run, async is unset, so polling waits on this flag.
        if (!loadDatShit)
        {
            return;
        }
        print("Async scene loading is in process...");
        if (async.isDone)
        {
            print("Async scene loading has finished, old scene has been unloaded");
            Destroy(gameObject);
        }
    }
}
