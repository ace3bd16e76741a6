using UnityEngine;

public class lensabb : MonoBehaviour
{


    public Color colorStart;
    public Color colorEnd;
    public object optionScript;
    public bool check = true;
    public Material yes;
    public Material disabledMaterial;



    /// <summary>
    /// This writes check into the optbut on "optdlyacih" every frame, so that object must exist
    /// while this runs.
    /// </summary>
    void Update()
    {


        bool hs = true;
        optbut scrpt = GameObject.Find("optdlyacih").GetComponent(typeof(optbut)) as optbut;
        if (check == hs)
        {



            GetComponent<Renderer>().material = yes;

            scrpt.vignetting = true;

        }
        if (check == false)
        {



            GetComponent<Renderer>().material = disabledMaterial;
            scrpt.vignetting = false;
        }

    }

    void OnMouseOver()
    {


        GetComponent<Renderer>().material.color = colorEnd;


        // A click only flips check. The material swap and the vignetting value follow in Update.
        if (Input.GetMouseButtonDown(0))
        {


            GetComponent<Renderer>().material.color = colorStart;
            check = !check;



        }
    }
    void OnMouseExit()
    {


        GetComponent<Renderer>().material.color = colorStart;
    }
}
