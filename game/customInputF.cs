/*
 * Numeric text field for a screen dimension. Start fills it with the current screen width or
 * height. A left click anywhere selects the field if the pointer is over it and deselects it
 * otherwise. While selected, it shows a trailing bar and accepts digit keys and Backspace. Every
 * frame it parses the text into amount.
 */
using UnityEngine;

public class customInputF : MonoBehaviour
{



    public bool chosen;
    public Color colorStart;
    public Color colorEnd;
    public bool mouseOn;
    public TextMesh textMesh;
    public int amount;

    public string theString = string.Empty;
    public bool isWidth;
    void Start()
    {



        if (isWidth)
        {



            theString = Screen.width.ToString();
        }
        if (!isWidth)
        {



            theString = Screen.height.ToString();
        }
    }
    void OnMouseOver()
    {


        GetComponent<Renderer>().material.color = colorEnd;
        mouseOn = true;
    }
    void OnMouseExit()
    {


        GetComponent<Renderer>().material.color = colorStart;
        mouseOn = false;
    }

    void Update()
    {

        // mouseOn comes from the hover events, so this click test decides focus for clicks both on
        // and off the field.
        if (Input.GetMouseButtonDown(0))
        {

            if (mouseOn)
            {



                chosen = true;
            }

            if (!mouseOn)
            {



                chosen = false;
            }

        }
        if (chosen)
        {


            textMesh.text = theString + "|";
            // The shown text includes the bar, so digits are accepted only while theString is at
            // most 3 characters long. "123" shows "123|" (length 4) and can become "1234", which
            // then shows "1234|" (length 5) and takes no more digits. A seeded "1920" takes none
            // until Backspace is pressed.
            if (textMesh.text.Length <= 4)
            {


                if (Input.GetKeyDown("1"))
                {


                    theString += "1";
                }
                if (Input.GetKeyDown("2"))
                {


                    theString += "2";
                }
                if (Input.GetKeyDown("3"))
                {


                    theString += "3";
                }
                if (Input.GetKeyDown("4"))
                {


                    theString += "4";
                }
                if (Input.GetKeyDown("5"))
                {


                    theString += "5";
                }
                if (Input.GetKeyDown("6"))
                {


                    theString += "6";
                }
                if (Input.GetKeyDown("7"))
                {


                    theString += "7";
                }
                if (Input.GetKeyDown("8"))
                {


                    theString += "8";
                }
                if (Input.GetKeyDown("9"))
                {


                    theString += "9";
                }
                if (Input.GetKeyDown("0"))
                {


                    theString += "0";
                }
            }
            if (Input.GetKeyDown(KeyCode.Backspace))
            {


                DeleteNum();
            }
        }
        if (!chosen)
        {


            textMesh.text = theString;
        }
        // When theString is empty, amount keeps its last value. For example, deleting every digit
        // of "800" leaves amount at 8, the value parsed when only "8" remained.
        if (theString != string.Empty)
        {


            amount = int.Parse(theString);
        }
    }
    public void DeleteNum()
    {



        // Without this guard, Substring would get a length of -1 on an empty string and throw.
        if (theString.Length > 0)
        {
            theString = theString.Substring(0, theString.Length - 1);
        }
    }





}
