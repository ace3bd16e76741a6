/*
 * Enabling this object returns to the menu: it removes any "loadbutthead" object, restores normal
 * time and loads "menu", replacing loaded scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class menupause : MonoBehaviour {
  public void OnEnable() {
    if (GameObject.Find("loadbutthead") != null) {
      Destroy(GameObject.Find("loadbutthead"));
    }

    // A pause that set the time scale to zero would otherwise carry over into the menu.
    Time.timeScale = 1f;
    SceneManager.UnloadSceneAsync(SceneManager.GetActiveScene().name);
    SceneManager.LoadScene("menu", LoadSceneMode.Single);
  }
}
