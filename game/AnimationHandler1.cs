/*
 * Drives the player's animator from movement, run and crouch input every frame, fires the
 * neck-snap trigger when the sculpt object is closer than 2 units and is off screen or the blinker
 * is active, and saves the scene, position, heading and stage to PlayerPrefs on F6. Start locks
 * and hides the cursor and, when doIntro is set, waits 60 seconds before assigning the first
 * objective.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class AnimationHandler1 : MonoBehaviour {
  [SerializeField]
  public Animator anim;
  [SerializeField]
  public int isWalking;
  [SerializeField]
  public int isRunning;
  [SerializeField]
  public int isSitting;
  [SerializeField]
  public int necc;

  /// <summary>
  /// The parameter hashes are computed once here so Update can pass ints to the Animator; because
  /// the fields are serialized, a value stored on the component in the scene replaces these after
  /// construction.
  /// </summary>
  public AnimationHandler1() {
    isWalking = Animator.StringToHash("Walking");
    isRunning = Animator.StringToHash("Running");
    isSitting = Animator.StringToHash("Sitting");
    necc = Animator.StringToHash("necksnap");
  }

  public GameObject sculpt;

  public GameObject blinker;

  public bool doIntro;

  public AudioClip saveSound;

  public float stage;

  public GameObject saveDialogue;

  public IEnumerator Start() {
    anim = (Animator)GetComponent("Animator");
    Screen.lockCursor = true;
    Cursor.visible = false;
    yield return new WaitForSeconds(0.2f);
    Screen.lockCursor = true;
    Cursor.visible = false;

    if (doIntro) {
      yield return new WaitForSeconds(60);

      // The objective changes only if nothing else set it during the 60-second wait; the dialogue
      // then appears 1.2 seconds after the sound and stays for 5 seconds.
      if (GameObject.FindWithTag("Objective").GetComponent<TextMesh>().text == "NONE") {
        GameObject.FindWithTag("Objective").GetComponent<TextMesh>().text = "DISABLE REMOTE DOOR CONTROL";
        GameObject.Find("Otvechator").GetComponent<AudioSource>().Play();
        GameObject.Find("Otvechator").GetComponent<Animator>().SetTrigger(Animator.StringToHash("object"));
        yield return new WaitForSeconds(1.2f);
        saveDialogue.SetActive(true);
        yield return new WaitForSeconds(5);
        saveDialogue.SetActive(false);
      }
    }
  }

  public void Update() {

    // Walking is true when either axis is nonzero and false only when both are zero.
    if (Input.GetAxis("Vertical") != 0) // check if person is pressing W or S 
 {
      anim.SetBool(isWalking, true);
    }

    if (Input.GetAxis("Horizontal") != 0) // Check if person is pressing A or D 
 {
      anim.SetBool(isWalking, true);
    }

    if (Input.GetAxis("Vertical") == 0 && Input.GetAxis("Horizontal") == 0)
 {
      anim.SetBool(isWalking, false);
    }

    // Running needs movement on an axis plus Run1 held; the checks below clear it when both axes
    // are zero or Run1 is released, so holding Run1 while standing still leaves it false.
    if (Input.GetAxis("Vertical") != 0 && Input.GetButton("Run1")) // Check if person is running on forward axis 
 {
      anim.SetBool(isRunning, true);
    }

    if (Input.GetAxis("Horizontal") != 0 && Input.GetButton("Run1")) // Check if person is running on sideways axis 
 {
      anim.SetBool(isRunning, true);
    }

    if (Input.GetAxis("Horizontal") == 0 && Input.GetAxis("Vertical") == 0) // Check if we are not running on any direction 
 {
      anim.SetBool(isRunning, false);
    }

    if (!Input.GetButton("Run1")) // Check if we are not holding down Run at all 
 {
      anim.SetBool(isRunning, false);
    }

    // Sitting follows Crouch1 exactly, set or cleared each frame.
    if (Input.GetButton("Crouch1"))
 {
      anim.SetBool(isSitting, true);
    }

    if (!Input.GetButton("Crouch1"))
 {
      anim.SetBool(isSitting, false);
    }

    var distance = Vector3.Distance(sculpt.transform.position, transform.position);

    // Both conditions may fire in one frame; setting the same trigger twice has the same effect as
    // setting it once.
    if (!(distance >= 2)) {
      if (sculpt.GetComponent<sculpbehaviour>().isOffScreen) {
        anim.SetTrigger(necc);
      }

      if (blinker.activeSelf) {
        anim.SetTrigger(necc);
      }
    }

    // L re-locks the cursor only while time is running, so it does nothing while the game is
    // paused with a time scale of zero.
    if (Input.GetKeyDown("l") && Time.timeScale != 0) {
      Screen.lockCursor = true;
      Cursor.visible = false;
    }

    if (Input.GetKeyDown(KeyCode.F6)) {
      string sceneName = SceneManager.GetActiveScene().name;

      // Saving is skipped in the scene named "ez"; the yaw alone stores the facing direction.
      if (sceneName != "ez") {
        PlayerPrefs.SetString("curScene", sceneName);
        PlayerPrefs.SetFloat("playerx", transform.position.x);
        PlayerPrefs.SetFloat("playery", transform.position.y);
        PlayerPrefs.SetFloat("playerz", transform.position.z);
        PlayerPrefs.SetFloat("playerdir", transform.eulerAngles.y);
        PlayerPrefs.SetFloat("stage", stage);
        print("Game saved succesfully (I hope)");
        GetComponent<AudioSource>().PlayOneShot(saveSound);
      }
    }
  }
}
