/*
 * After each frame's updates, moves the material's main texture horizontally to a random offset
 * between 0 and 5.
 */
using UnityEngine;

[System.Serializable]
public class RainKinda1 : MonoBehaviour
{
    public float randValue;
    public Material lookAtThisFaaF;

    public void LateUpdate()
    {
        randValue = Random.value * 5;
        lookAtThisFaaF.SetTextureOffset("_MainTex",new Vector2(randValue,0));
    }
}
