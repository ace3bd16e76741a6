/*
 * Drives a physics body after target. At 30 units or more it wanders, adding forward thrust each
 * frame and, with a 10% chance per frame, spinning to a random yaw. Closer in, it advances only
 * while CheckIfOffScreen finds it outside target's forward view or while blinker is active.
 * Otherwise it stops with velocity zeroed, its animator and head look-at turned off and its sound
 * stopped. F6 saves its position to PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
[Serializable]
public class sculpbehaviour : MonoBehaviour
{
    public Transform target;

    public Rigidbody Body;

    public AudioSource audioSource;

    public GameObject blinker;

    public float thrust;

    public bool isOffScreen;

    public float offscreenDotRange;

    public GameObject model;

    public GameObject modelHead;

    public sculpbehaviour()
    {
        offscreenDotRange = 0.7f;
    }

    public virtual void Update()
    {
        float distance = Vector3.Distance(target.position, transform.position);
        if (distance >= 30)
        {
            float roll = UnityEngine.Random.value;
            Body.AddForce(transform.forward * thrust);
            // Random.value lies in [0,1], so about one frame in ten triggers a turn.
            if (roll > 0.9)
            {
                // The integer Range excludes its maximum, giving a yaw step from -359 to 358
                // degrees.
                Vector3 turn = new Vector3(0, UnityEngine.Random.Range(-359, 359), 0);
                transform.Rotate(turn);
                model.GetComponent<Animator>().enabled = true;
                ((MonoBehaviour)modelHead.GetComponent("LookatTarget")).enabled = true;
            }
            if (!audioSource.isPlaying)
            {
                audioSource.Play();
            }
        }
        else
        {
            CheckIfOffScreen();
            if (isOffScreen)
            {
                transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
                // The model aims at a point jittered by -4 to 3 units on x and z, while the body
                // faces the target exactly.
                model.transform.LookAt(new Vector3(target.position.x + UnityEngine.Random.Range(-4, 4), transform.position.y, target.position.z + UnityEngine.Random.Range(-4, 4)));
                Body.AddForce(transform.forward * thrust);
                model.GetComponent<Animator>().enabled = true;
                ((MonoBehaviour)modelHead.GetComponent("LookatTarget")).enabled = true;
                if (!audioSource.isPlaying)
                {
                    audioSource.Play();
                }
            }
            else if (!blinker.activeSelf)
            {
                // Freezing happens only when blinker is inactive, because an active blinker lets
                // it move even while it is in view.
                model.GetComponent<Animator>().enabled = false;
                ((MonoBehaviour)modelHead.GetComponent("LookatTarget")).enabled = false;
                Body.velocity = Vector3.zero;
                audioSource.Stop();
            }
            if (blinker.activeSelf)
            {
                Body.AddForce(transform.forward * thrust);
                transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
                model.transform.LookAt(new Vector3(target.position.x + UnityEngine.Random.Range(-4, 4), transform.position.y, target.position.z + UnityEngine.Random.Range(-2, 2)));
                model.GetComponent<Animator>().enabled = true;
                ((MonoBehaviour)modelHead.GetComponent("LookatTarget")).enabled = true;
                if (!audioSource.isPlaying)
                {
                    audioSource.Play();
                }
            }
        }
        if (!Input.GetKeyDown(KeyCode.F6))
        {
            return;
        }
        PlayerPrefs.SetFloat("sculpx", transform.position.x);
        PlayerPrefs.SetFloat("sculpy", transform.position.y);
        PlayerPrefs.SetFloat("sculpz", transform.position.z);
        print("Saved 173's position");
    }

    public virtual void CheckIfOffScreen()
    {
        Vector3 fwd = target.forward.normalized;
        Vector3 toStatue = (transform.position - target.position).normalized;
        // Both vectors are unit length, so dot is the cosine of the angle between target's forward
        // and the direction to this object, and 0.7 is about 45.6 degrees. For example, a point
        // straight ahead gives 1 and counts as seen, while a point directly beside gives 0 and
        // counts as off screen.
        float dot = Vector3.Dot(fwd, toStatue);
        if (dot < offscreenDotRange)
        {
            isOffScreen = true;
        }
        else
        {
            isOffScreen = false;
        }
    }
}
