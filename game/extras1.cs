/*
 * Hover-tinted button whose click plays its sound and sets there to false on the TurnableButton of
 * optionsScreen, whose Update then passes that value to its animator.
 */
using UnityEngine;

public class extras1 : MonoBehaviour
{


    public Color colorStart;
    public Color colorEnd;
    public GameObject optionsScreen;


    void OnMouseOver()
    {


        GetComponent<Renderer>().material.color = colorEnd;


        if (Input.GetMouseButtonDown(0))
        {



            GetComponent<AudioSource>().Play();
            optionsScreen.GetComponent<TurnableButton>().there = false;



        }
    }
    void OnMouseExit()
    {


        GetComponent<Renderer>().material.color = colorStart;
    }
}
