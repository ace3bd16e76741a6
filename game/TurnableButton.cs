/*
 * Makes a clickable toggle: hovering tints it, a left click flips there and plays the attached
 * sound, and every frame Update passes there to the animator's turn parameter.
 */
using UnityEngine;

public class TurnableButton : MonoBehaviour
{


    public Color colorStart;
    public Color colorEnd;
    public Animator anim;
    public bool there;

    void Update()
    {


        anim.SetBool("turn", there);
    }

    void OnMouseOver()
    {


        GetComponent<Renderer>().material.color = colorEnd;
        if (Input.GetMouseButtonDown(0))
        {


            there = !there;
            GetComponent<AudioSource>().Play();
        }
    }
    void OnMouseExit()
    {


        GetComponent<Renderer>().material.color = colorStart;
    }
}
