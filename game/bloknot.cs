/*
 * Slides the object between two local positions when the Tab button is pressed. Zooming in shows
 * texts at once, while zooming out starts a delayed hide. Each frame the position moves
 * Time.deltaTime * smooth of the remaining gap. With smooth 5 and a 0.02 s frame, that is 10% per
 * frame, so the motion slows near the target.
 */
using UnityEngine;
using System.Collections;

public class bloknot : MonoBehaviour
{




    public float smooth = 5;
    public Vector3 zoom;
    public Vector3 normal;
    public bool isZoomed;

    public GameObject texts;


    void Update()
    {




        if (Input.GetButtonDown("Tab"))
        {

            if (!isZoomed)
            {



                texts.SetActive(true);
            }
            if (isZoomed)
            {



                StartCoroutine(DeactivateTexts());
            }
            isZoomed = !isZoomed;



        }
        if (isZoomed)

        {


            transform.localPosition = Vector3.Lerp(transform.localPosition, zoom, Time.deltaTime * smooth);
        }
        else
        {

            transform.localPosition = Vector3.Lerp(transform.localPosition, normal, Time.deltaTime * smooth);
        }




    }
    public IEnumerator DeactivateTexts()
    {





        // The delay reuses smooth as seconds, so it is 5 s at the default. The recheck keeps texts
        // shown if Tab zoomed back in during the wait.
        yield return new WaitForSeconds(smooth);
        if (!isZoomed)
        {




            texts.SetActive(false);



        }
    }




}
