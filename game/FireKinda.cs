/*
 * Jitters the renderer's main texture offset every frame, easing x and then y toward one shared
 * random value in [0,1]. Each axis moves 1/smoothness of the remaining distance. With smoothness
 * 2, an x of 0.2 and a random value of 0.6, x becomes 0.2 + (0.6 - 0.2)/2 = 0.4.
 */
using UnityEngine;

[System.Serializable]
public class FireKinda : MonoBehaviour
{
    public float smoothness = 2;


    public void Update()
    {
        float randomValue = Random.value;
        Vector2 offset;
		float yOffset;
		float xOffset = GetComponent<Renderer>().material.mainTextureOffset.x + (-GetComponent<Renderer>().material.mainTextureOffset.x + randomValue)/smoothness;
		offset = GetComponent<Renderer>().material.mainTextureOffset;
		offset.x = xOffset;
		GetComponent<Renderer>().material.mainTextureOffset = offset;
		yOffset = GetComponent<Renderer>().material.mainTextureOffset.y + (-GetComponent<Renderer>().material.mainTextureOffset.y + randomValue)/smoothness;
		offset = GetComponent<Renderer>().material.mainTextureOffset;
		offset.y = yOffset;
		GetComponent<Renderer>().material.mainTextureOffset = offset;
    }
}
