/*
 * Every frame, sets the normal map offset to one random value in [0,1] on both axes, so the
 * surface flickers.
 */
using UnityEngine;

[System.Serializable]
public class WaterKinda : MonoBehaviour
{
    public void Update()
    {
        float randomValue = Random.value;
        GetComponent<Renderer>().material.SetTextureOffset("_BumpMap",new Vector2(randomValue,randomValue));
    }
}
