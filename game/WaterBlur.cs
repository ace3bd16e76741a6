/*
 * Starts the RainCameraController on rainObj when the player enters this trigger and stops it when
 * the player leaves. The component is looked up by type name, and its Play and Stop methods are
 * called by name with no arguments through the UnityScript runtime services.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class WaterBlur : MonoBehaviour
{
    public GameObject rainObj;

    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            UnityRuntimeServices.Invoke(rainObj.GetComponent("RainCameraController"),"Play",new object[0],typeof(MonoBehaviour));
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            UnityRuntimeServices.Invoke(rainObj.GetComponent("RainCameraController"),"Stop",new object[0],typeof(MonoBehaviour));
        }
    }

}
