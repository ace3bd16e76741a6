using System;
using UnityEngine;
using UnityEngine.SceneManagement;
[Serializable]
public class aNormalFuckingWorkingLookatScript : MonoBehaviour
{
    public Transform target;

    public float smoothness;

    public Vector2 constraints;

    public bool youFuckingPieceOfShit;

    public float startingAnglesX;

    public virtual void LateUpdate()
    {
        // Each frame the pitch turns by the shortest difference divided by smoothness. For example,
        // current 10, target 30, smoothness 2 gives 20. Smoothness must not be zero.
        Vector3 toTarget = target.position - transform.position;
        Quaternion lookRotation = Quaternion.LookRotation(toTarget);
        startingAnglesX = transform.eulerAngles.x + Mathf.DeltaAngle(transform.eulerAngles.x, lookRotation.eulerAngles.x) / smoothness;
        Vector3 eulerAngles = transform.eulerAngles;
        eulerAngles.x = startingAnglesX;
        transform.eulerAngles = eulerAngles;
    }
}
