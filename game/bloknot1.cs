/*
 * Toggles isZoomed on each F5 press. Every frame it eases the local position toward zoom or normal
 * by Time.deltaTime * smooth of the remaining distance, so the motion slows as it nears the
 * target.
 */
using UnityEngine;

public class bloknot1 : MonoBehaviour
{




    public float smooth = 5;
    public Vector3 zoom;
    public Vector3 normal;
    public bool isZoomed;


    void Update()
    {



        if (Input.GetKeyDown("f5"))

        {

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


}
