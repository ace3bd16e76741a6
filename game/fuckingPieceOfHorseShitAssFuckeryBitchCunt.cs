/*
 * Spawns debris where a level ray along the player's facing hits the masked layers, whenever this
 * object is enabled. Each frame it can store a transform's rotation on the "v" key and keeps
 * camera-facing and player-yaw values in its fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class fuckingPieceOfHorseShitAssFuckeryBitchCunt : MonoBehaviour
{
    public LayerMask myLayerMask;
    public GameObject debris;
    public Vector3 forward;
    public float forwx;
    public float forwz;
    public Transform assHole;
    public Quaternion myAssHole;

    void OnEnable()
    {
        forward = GameObject.FindWithTag("Player").transform.forward;
        RaycastHit hit;
        Ray ray = GameObject.FindWithTag("MainCamera").GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
        // Only the ray's origin, from the mouse position, is used below, because the cast supplies
        // its own direction.
        ray.direction = forward;
        // The cast follows the player's forward with no vertical part; it runs once each time the
        // object is enabled.
        if (Physics.Raycast(ray.origin, new Vector3(forward.x, 0, forward.z), out hit, Mathf.Infinity, myLayerMask))
        {
            // The debris takes this object's rotation, not the surface's.
            Instantiate(debris, hit.point, transform.rotation);
            Debug.DrawRay(ray.origin, forward, Color.green);
        }
    }

    void Update()
    {
        if(Input.GetKeyDown("v"))
        {
            // The rotation is stored only on the frame "v" is first pressed.
            myAssHole = assHole.rotation;
        }
        forward = GameObject.FindWithTag("MainCamera").transform.forward;

        if (GameObject.FindWithTag("Player").transform.rotation.y > -90)
        {
            if(GameObject.FindWithTag("Player").transform.rotation.y < 90)
            {
                // Euler yaw runs from 0 to 360, so forwx runs from 0 to 4; a yaw of 45 gives 0.5.
                forwx = GameObject.FindWithTag("Player").transform.eulerAngles.y/90;
            }
        }
    }
}
