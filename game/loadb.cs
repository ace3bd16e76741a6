/*
 * Makes this object a clickable control that resumes from data in PlayerPrefs. Its material color
 * shows whether a "curScene" key exists and changes on hover. A left click shows a random loading
 * image, switches audio, loads the stored scene, then copies saved position, facing and stage
 * values onto objects found there. The object survives the scene change, so the click coroutine
 * keeps running after the load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
[System.Serializable]
public class loadb : MonoBehaviour
{
	public Color colorStart;
	public Color colorEnd;
	public Color colorDead;
    public GameObject loadScreen;
    public Texture2D [] clips;
    public int clipIndex;
    public GameObject optionsMenu;
    public AudioSource ambientMus;
    public AudioSource musicLoad;
	/// <summary>
	/// Without this the coroutine started by a click would be destroyed with the old scene, and
	/// none of the restore steps after the load would run.
	/// </summary>
	void Awake ()
	{
		DontDestroyOnLoad(transform.gameObject);
	}
	void Start ()
	{
		if (!PlayerPrefs.HasKey ("curScene")) {
			GetComponent<Renderer>().material.color = colorDead;
		}
		if (PlayerPrefs.HasKey ("curScene")) {
			GetComponent<Renderer>().material.color = colorStart;
		}
	}
	/// <summary>
	/// Only the missing-key case is checked every frame; colorStart and colorEnd are set by Start
	/// and the hover events.
	/// </summary>
	void Update ()
	{if (!PlayerPrefs.HasKey ("curScene")) {
			GetComponent<Renderer>().material.color = colorDead;
		}	
	}
	/// <summary>
	/// Unity calls this each frame while the cursor is over the collider and runs it as a
	/// coroutine, so the click branch starts only on the frame the left button goes down.
	/// </summary>
	IEnumerator OnMouseOver ()
	{
		if (PlayerPrefs.HasKey ("curScene")) {
			GetComponent<Renderer>().material.color = colorEnd;
			if (Input.GetMouseButtonDown (0)) {
                // The int overload of Random.Range excludes its upper bound, so with 4 clips the
                // index is 0 to 3; an empty array makes the next indexing throw.
                clipIndex = Random.Range(0, clips.Length);
                loadScreen.SetActive(true);
                loadScreen.GetComponent<Renderer>().material.mainTexture = clips[clipIndex];
                ambientMus.Stop();
				GetComponent<AudioSource> ().Play ();
                musicLoad.Play();
                optionsMenu.SetActive(false);
				yield return new WaitForSeconds (1);
				SceneManager.UnloadSceneAsync (SceneManager.GetActiveScene ().name);
				SceneManager.LoadScene (PlayerPrefs.GetString ("curScene"));
				// LoadScene completes on a later frame, so this wait lets the new scene's Player
				// and other objects exist before the Find calls below.
				yield return new WaitForSeconds (.3f);
				float x;
                Vector3 v;
				// A missing key yields 0, so that axis is placed at 0.
				x = PlayerPrefs.GetFloat ("playerx");
                v = GameObject.FindWithTag("Player").transform.position;
                v.x = x;
                GameObject.FindWithTag("Player").transform.position = v;
                float y;
                Vector3 u;
                y = PlayerPrefs.GetFloat("playery");
                u = GameObject.FindWithTag("Player").transform.position;
                u.y = y;
                GameObject.FindWithTag("Player").transform.position = u;
                float z;
                Vector3 t;
                z = PlayerPrefs.GetFloat("playerz");
                t = GameObject.FindWithTag("Player").transform.position;
                t.z = z;
                GameObject.FindWithTag("Player").transform.position = t;
				float dir;
		        Vector3 rot;
				// Only the Y euler angle is restored; X and Z keep the loaded scene's values.
				dir = PlayerPrefs.GetFloat ("playerdir");
		        rot = GameObject.FindWithTag ("Player").transform.eulerAngles;
		        rot.y = dir;
		        GameObject.FindWithTag ("Player").transform.eulerAngles = rot;
				GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger ("skipCutsc");
				float sx;
                Vector3 sv;
				sx = PlayerPrefs.GetFloat ("sculpx");
                sv = GameObject.Find("173_2").transform.position;
                sv.x = sx;
                GameObject.Find("173_2").transform.position = sv;
                float sy;
                Vector3 su;
                sy = PlayerPrefs.GetFloat("sculpy");
                su = GameObject.Find("173_2").transform.position;
                su.y = sy;
                GameObject.Find("173_2").transform.position = su;
                float sz;
                Vector3 st;
                sz = PlayerPrefs.GetFloat("sculpz");
                st = GameObject.Find("173_2").transform.position;
                st.z = sz;
                GameObject.Find("173_2").transform.position = st;
				((AnimationHandler1) GameObject.FindWithTag("Player").GetComponent(typeof(AnimationHandler1))).stage = PlayerPrefs.GetFloat ("stage");
				if (PlayerPrefs.GetString ("curScene") == "enzb" && PlayerPrefs.GetFloat ("stage") == 0) {
					GameObject.FindWithTag ("Objective").GetComponent<TextMesh> ().text = "DISABLE REMOTE DOOR CONTROL";
				}
				yield return new WaitForSeconds (1);
				// The same check runs five times, one second apart, so a "kenintrod" object that
				// becomes active during those seconds is also deactivated.
				if (GameObject.Find ("kenintrod") != null) GameObject.Find ("kenintrod").SetActive (false);
				yield return new WaitForSeconds (1);
				if (GameObject.Find ("kenintrod") != null) GameObject.Find ("kenintrod").SetActive (false);
				yield return new WaitForSeconds (1);
				if (GameObject.Find ("kenintrod") != null) GameObject.Find ("kenintrod").SetActive (false);
				yield return new WaitForSeconds (1);
				if (GameObject.Find ("kenintrod") != null) GameObject.Find ("kenintrod").SetActive (false);
				yield return new WaitForSeconds (1);
				if (GameObject.Find ("kenintrod") != null) GameObject.Find ("kenintrod").SetActive (false);
			}
		}
	}
	/// <summary>
	/// With no key the dead color is left in place instead of colorStart.
	/// </summary>
	void OnMouseExit ()
	{
		if (PlayerPrefs.HasKey ("curScene")) {
			GetComponent<Renderer>().material.color = colorStart;

		}
	}
}
