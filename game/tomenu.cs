/*
 * On enable, destroys "loadbutthead" if present, restores the normal time scale and replaces the
 * active scene with "menu".
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
[Serializable]
public class tomenu : MonoBehaviour
{

    public virtual void OnEnable()
    {
        if (GameObject.Find("loadbutthead") != null)
        {
            Destroy(GameObject.Find("loadbutthead"));
        }
        // Time.timeScale is global, so any scale set earlier would otherwise carry into the menu
        // scene.
        Time.timeScale = 1f;
        SceneManager.UnloadSceneAsync(SceneManager.GetActiveScene().name);
        SceneManager.LoadScene("menu", LoadSceneMode.Single);
    }
}
