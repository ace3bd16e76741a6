/*
 * Hover-highlight button that loads the "menu" scene on left click and restores its starting color
 * once the mouse leaves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menbuttbeh : MonoBehaviour {
  public Color colorStart;
  public Color colorEnd;

  public void OnMouseOver() {
    GetComponent<Renderer>().material.color = colorEnd;

    if (Input.GetMouseButtonDown(0)) {
      SceneManager.LoadScene("menu");
    }
  }

  public void OnMouseExit() {
    GetComponent<Renderer>().material.color = colorStart;
  }
}
