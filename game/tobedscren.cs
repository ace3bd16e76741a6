/*
 * On enable, loads the "uded" scene in Single mode, replacing the loaded scenes.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
[Serializable]
public class tobedscren : MonoBehaviour
{

    public virtual void OnEnable()
    {
        SceneManager.LoadScene("uded");
    }
}
