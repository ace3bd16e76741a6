/*
 * Menu button that opens its panel and closes those of the listed buttons. A button of type
 * delsave instead wipes every PlayerPrefs key and loads the logos scene. Update sets activated
 * from type: "about" needs the extrasAbout key, "tape" is always off, and other types keep their
 * Inspector value. An inactive button shows colorOff and ignores hover and clicks.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class extras : MonoBehaviour
{


    public Color colorStart;
    public Color colorOff;
    public Color colorEnd;
    public GameObject optionsScreen;
    public bool opnd;
    public string type;
    public bool activated;
    public GameObject[] objects;

    void Update()
    {


        optbut options = GameObject.Find("optdlyacih").GetComponent(typeof(optbut)) as optbut;

        if (type == "about")
        {


            if (!PlayerPrefs.HasKey("extrasAbout"))
            {



                activated = false;
            }
            if (PlayerPrefs.HasKey("extrasAbout"))
            {



                activated = true;
            }
        }
        if (type == "tape")
        {



            activated = false;
        }
        if (!activated)

        {



            GetComponent<Renderer>().material.color = colorOff;
        }
        if (type != "delsave")
        {



            // Because this runs every frame, opnd alone decides whether the panel is shown,
            // including after another button clears it.
            optionsScreen.SetActive(opnd);
        }
    }
    /// <summary>
    /// Unity runs an IEnumerator OnMouseOver as a coroutine on each frame the pointer is over the
    /// object, which lets the delsave branch wait before the scene loads.
    /// </summary>
    IEnumerator OnMouseOver()
    {


        if (activated)
        {


            GetComponent<Renderer>().material.color = colorEnd;
            if (Input.GetMouseButtonDown(0))
            {


                // Every entry must carry an extras component or the access throws. If the list
                // includes this button too, opnd is cleared and then flipped, so a click always
                // opens its panel.
                foreach (GameObject button in objects)
                {



                    extras listed = button.GetComponent(typeof(extras)) as extras;
                    listed.opnd = false;
                }
                if (type != "delsave")
                {



                    opnd = !opnd;
                    GetComponent<AudioSource>().Play();
                    optionsScreen.SetActive(opnd);
                }
                if (type == "delsave")
                {



                    // The wipe also removes the document keys and extrasAbout, so documents count
                    // as new again and the about button turns inactive.
                    PlayerPrefs.DeleteAll();
                    print("Well, shit.");
                    GetComponent<AudioSource>().Play();


                    yield return new WaitForSeconds(1);
                    SceneManager.LoadScene("logos");

                }
            }
        }
    }
    void OnMouseExit()
    {


        if (activated)

        {


            GetComponent<Renderer>().material.color = colorStart;
        }
    }



}
