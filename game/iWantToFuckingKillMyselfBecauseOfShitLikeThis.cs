/*
 * Key-driven movement for this object. Holding v moves it forward, holding b lifts it, and holding
 * n runs the Animator at eight times speed. TransportToElevator sets godie for one second, and
 * during that second LateUpdate eases the object toward a fixed point.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class iWantToFuckingKillMyselfBecauseOfShitLikeThis : MonoBehaviour
{
	public float fuckery;
	public Vector3 shittery;
	public bool godie;

	public void  Update()
	{
	fuckery = transform.localEulerAngles.y;
	shittery = transform.forward;
	if(Input.GetKey("v"))
	transform.position = transform.position + shittery*32f*Time.deltaTime;

if(Input.GetKey("b"))
	{
	// The lift is 4 units per frame, not scaled by time, so at 60 fps it rises about 240 units a
	// second.
	var tempPos = transform.position.y + 4;
	var pos = transform.position;
pos.y = tempPos;
transform.position = pos;
	}
	
	if(Input.GetKeyDown("n"))
	GetComponent<Animator>().speed = 8f;
	
	if(Input.GetKeyUp("n"))
	GetComponent<Animator>().speed = 1f;


    }

	public void  Awake()
	{LateUpdate();	}
	public void Start()
	{LateUpdate();	}
	
	
	public void  LateUpdate(){
	if(godie)
	transform.position = Vector3.Lerp(transform.position, new Vector3(3.5f,0,22f), Time.deltaTime * 8);
	}


	public IEnumerator TransportToElevator()
	{
		godie = true;
		yield return new WaitForSeconds(1f);
		godie = false;
	}
}
