/*
 * Vignetting checkbox. A click flips check, and Update writes check into the vignetting field of
 * optbut on the optdlyacih object every frame while switching the renderer between the yes and
 * disabledMaterial materials.
 */
using UnityEngine;

public class lensabb : MonoBehaviour
{


    public Color colorStart;
    public Color colorEnd;
    public object optionScript;
    public bool check = true;
    public Material yes;
    public Material disabledMaterial;

    // The material last put on the renderer. It is swapped only on a change, so the hover
    // tint on it stays.
    private Material shown;



    void Update()
    {


        optbut options = GameObject.Find("optdlyacih").GetComponent(typeof(optbut)) as optbut;
        if (check)
        {



            if (shown != yes) GetComponent<Renderer>().material = shown = yes;

            options.vignetting = true;

        }
        if (check == false)
        {



            if (shown != disabledMaterial) GetComponent<Renderer>().material = shown = disabledMaterial;
            options.vignetting = false;
        }

    }

    void OnMouseOver()
    {


        GetComponent<Renderer>().material.color = colorEnd;


        if (Input.GetMouseButtonDown(0))
        {


            // OnMouseOver runs again on every frame the pointer stays over the object, so the
            // colorEnd tint returns on the next frame.
            GetComponent<Renderer>().material.color = colorStart;
            check = !check;



        }
    }
    void OnMouseExit()
    {


        GetComponent<Renderer>().material.color = colorStart;
    }
}
