/*
 * Feeds the object's measured speed into the Animator's WalkSpeed float. Speed is the distance
 * moved since the last frame divided by the frame time, and previousPosition holds its serialized
 * value, zero by default, until the first frame.
 */
using UnityEngine;

[System.Serializable]
public class MaynardRunSpeed : MonoBehaviour
{
    public int wkSpd = Animator.StringToHash("WalkSpeed");
    public float curSpeed;
    public Vector3 previousPosition;
    public Animator anim;
    
    public void Start()
    {
        anim = GetComponent<Animator>();
    }

    public void Update()
    {
        curSpeed = (transform.position - previousPosition).magnitude / Time.deltaTime;
        previousPosition = transform.position;
        anim.SetFloat(wkSpd, curSpeed);
    }

}
