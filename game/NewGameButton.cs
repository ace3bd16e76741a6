/*
 * Main-menu button that highlights on hover and, on left click, shows a random loading image,
 * swaps the ambient music for loading music, hides the options menu, and loads the "ez" scene one
 * second later. Start frees and shows the cursor for the menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class NewGameButton : MonoBehaviour {
  public Color colorStart;
  public Color colorEnd;
  public GameObject loadScreen;
  public Texture2D[] clips;
  public int clipIndex;
  public GameObject optionsMenu;
  public AudioSource ambientMus;
  public AudioSource musicLoad;

  public IEnumerator OnMouseOver() {
    GetComponent<Renderer>().material.color = colorEnd;

    if (Input.GetMouseButtonDown(0)) {
      // The int overload excludes the upper bound, so 3 clips give an index from 0 to 2.
      clipIndex = Random.Range(0, clips.Length);
      loadScreen.SetActive(true);
      loadScreen.GetComponent<Renderer>().material.mainTexture = clips[clipIndex];
      ambientMus.Stop();
      GetComponent<AudioSource>().Play();
      musicLoad.Play();
      optionsMenu.SetActive(false);
      yield return new WaitForSeconds(1);
      SceneManager.UnloadSceneAsync(SceneManager.GetActiveScene().name);
      // Single mode replaces every loaded scene.
      SceneManager.LoadScene("ez", LoadSceneMode.Single);
    }
  }

  public void OnMouseExit() {
    GetComponent<Renderer>().material.color = colorStart;
  }

  public void Start()
 {
    Screen.lockCursor = false;
    Cursor.visible = true;
  }
}
