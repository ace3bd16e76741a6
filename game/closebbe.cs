/*
 * Close button: hovering tints it, and a left click restores the tint, hides optionsScreen and
 * plays the attached sound.
 */
using UnityEngine;

public class closebbe : MonoBehaviour
{


    public Color colorStart;
    public Color colorEnd;
    public GameObject optionsScreen;


    void OnMouseOver()
    {


        GetComponent<Renderer>().material.color = colorEnd;


        if (Input.GetMouseButtonDown(0))
        {


            GetComponent<Renderer>().material.color = colorStart;
            optionsScreen.SetActive(false);
            GetComponent<AudioSource>().Play();


        }
    }
    void OnMouseExit()
    {


        GetComponent<Renderer>().material.color = colorStart;
    }



}
