/*
 * Provides scene hotkeys. Keys 1, 2, 3, 6 and 0 start an asynchronous load of a named scene, 4
 * unloads the active scene and loads "uz", and 5 loads "tutorial". Awake marks the object to
 * survive loads so the hotkeys keep working in every scene.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
[Serializable]
public class sceneswitch : MonoBehaviour
{
    public string sceneName;

    /// <summary>
    /// Holds the most recent load operation started by a hotkey.
    /// </summary>
    public AsyncOperation async;

    public virtual void Awake()
    {
        // Without this the object would be destroyed by the Single-mode loads it starts.
        UnityEngine.Object.DontDestroyOnLoad(transform.gameObject);
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown("1"))
        {
            sceneName = SceneManager.GetActiveScene().name;
            async = SceneManager.LoadSceneAsync("enzb");
            // isDone is read in the same frame the load started, so the previous scene is unloaded
            // here only if loading has already finished.
            if (async.isDone)
            {
                SceneManager.UnloadSceneAsync(sceneName);
            }
        }
        if (Input.GetKeyDown("2"))
        {
            sceneName = SceneManager.GetActiveScene().name;
            async = SceneManager.LoadSceneAsync("hcz");
            if (async.isDone)
            {
                SceneManager.UnloadSceneAsync(sceneName);
            }
        }
        if (Input.GetKeyDown("3"))
        {
            sceneName = SceneManager.GetActiveScene().name;
            async = SceneManager.LoadSceneAsync("shaft");
            if (async.isDone)
            {
                SceneManager.UnloadSceneAsync(sceneName);
            }
        }
        if (Input.GetKeyDown("4"))
        {
            SceneManager.UnloadSceneAsync(SceneManager.GetActiveScene().name);
            SceneManager.LoadScene("uz", LoadSceneMode.Single);
        }
        if (Input.GetKeyDown("5"))
        {
            SceneManager.LoadScene("tutorial", LoadSceneMode.Single);
        }
        if (Input.GetKeyDown("6"))
        {
            sceneName = SceneManager.GetActiveScene().name;
            async = SceneManager.LoadSceneAsync("menu");
            if (async.isDone)
            {
                print("well, isn't this fucking great");
                SceneManager.UnloadSceneAsync(sceneName);
            }
        }
        // Key 0 is handled last, and any frame without it returns here.
        if (!Input.GetKeyDown("0"))
        {
            return;
        }
        sceneName = SceneManager.GetActiveScene().name;
        async = SceneManager.LoadSceneAsync("ez/sd");
        if (async.isDone)
        {
            SceneManager.UnloadSceneAsync(sceneName);
        }
    }
}
