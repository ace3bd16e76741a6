/*
 * Writes a label for the current quality level to the attached TextMesh, rechecked every frame so
 * it follows changes made elsewhere. Levels 0 to 5 each have a label; any other level leaves the
 * previous text unchanged.
 */
using UnityEngine;

public class displayQua : MonoBehaviour
{


    void Update()
    {


        int qua = QualitySettings.GetQualityLevel();
        if (qua == 0)
        {


            GetComponent<TextMesh>().text = "MINECRAFT";
        }
        if (qua == 1)
        {


            GetComponent<TextMesh>().text = "MEH";
        }
        if (qua == 2)
        {


            GetComponent<TextMesh>().text = "OK";
        }
        if (qua == 3)
        {

            GetComponent<TextMesh>().text = "PRETTY GOOD";
        }
        if (qua == 4)
        {


            GetComponent<TextMesh>().text = "BOOTIFUL";
        }
        if (qua == 5)
        {


            GetComponent<TextMesh>().text = "REAL LIFE";
        }
    }


}
