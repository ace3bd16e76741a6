/*
 * Resolution preset button that displays scWidth x scHeight every frame. A click copies both
 * numbers into the customInputF fields on screenWidth and screenHeight, shows textos and hides
 * optionsScreen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class exactRevolu : MonoBehaviour
{


    public int scWidth;
    public int scHeight;
    public GameObject screenWidth;
    public GameObject screenHeight;
    public Color colorStart;
    public Color colorEnd;
    public TextMesh yourText;
    public GameObject optionsScreen;
    public GameObject textos;

    void Update()
    {


        yourText.text = scWidth.ToString() + "x" + scHeight.ToString();
    }




    void OnMouseOver()
    {


        GetComponent<Renderer>().material.color = colorEnd;
        if (Input.GetMouseButtonDown(0))

        {

            // A four-digit value fills the field, so the player must press Backspace before typing
            // further digits.
            screenWidth.GetComponent<customInputF>().theString = scWidth.ToString();
            screenHeight.GetComponent<customInputF>().theString = scHeight.ToString();
            textos.SetActive(true);
            optionsScreen.SetActive(false);
        }
    }
    void OnMouseExit()
    {


        GetComponent<Renderer>().material.color = colorStart;
    }



}
