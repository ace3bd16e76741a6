/*
 * On any left click made while the pointer is not over this object, it shows texts and deactivates
 * itself. Clicks on the object do nothing.
 */
using UnityEngine;

public class javlafitta : MonoBehaviour
{



    public GameObject texts;
    public bool mouseOn;
    void OnMouseOver()
    {


        mouseOn = true;
    }
    void OnMouseExit()
    {


        mouseOn = false;
    }
    void Update()
    {


        if (Input.GetMouseButtonDown(0))
        {


            if (!mouseOn)
            {



                texts.SetActive(true);
                gameObject.SetActive(false);
            }

        }
    }
}
