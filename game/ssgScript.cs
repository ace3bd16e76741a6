/*
 * Drives a first-person shotgun: it animates walk speed from the player's movement, fires on left
 * click and plays a sprite sequence that rearms the gun. Update reads the aim direction and
 * another value from a component on the Player-tagged object. It casts six rays from the main
 * camera's mouse-ray origin along that aim with a small random x and z spread, and spawns debris
 * at each hit. Fire steps through the sprites every 0.1 seconds and plays sounds at marked frames.
 * The shooting flag blocks new shots until FinalSprite is shown.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ssgScript : MonoBehaviour
{
    public float curSpeed;
    public Vector3 previousPosition;
    public Animator anim;
    public GameObject [] gameObjectsToDisable;
    public UnityEngine.UI.Image GunImage;
    public Sprite[] sprites;
    public bool shooting;
    public Sprite FinalSprite;
    public AudioClip ShotSound,OpenSound,DSDBLOAD,CloseSound,pickup;
    public Sprite sprOpen,sprLoad,sprClose;
    public AudioSource deathSound;
    public AudioClip DeathClip;
    public Light shootLight;
    public fuckingPieceOfHorseShitAssFuckeryBitchCunt myFuckingAss;
    public float ohMyGodImBleedingSoMuchPleaseSendHelp;
    public Transform Bullet, Spawn;
    public int Force = 4000;
    public LayerMask myLayerMask;
    public GameObject debris;

    /// <summary>
    /// OnEnable already runs before Start on an enabled object, so calling it here runs the setup
    /// twice at startup.
    /// </summary>
    public void Start() { OnEnable(); }
    
    public void OnEnable()
    {
        anim = GetComponent<Animator>();
        // The clip assignment and the pickup sound sit inside the loop, so they happen once per
        // listed object and not at all when the array is empty.
        foreach(GameObject toDisable in gameObjectsToDisable)
        {
            toDisable.SetActive(false);
            deathSound.clip = DeathClip;
            GetComponent<AudioSource>().PlayOneShot(pickup);
        }
    }

    public void Update()
    {
        // Speed is the player's distance moved since the last frame over the frame time. For
        // example, 0.1 units in a 0.02 second frame gives 5.
        curSpeed = (GameObject.FindWithTag("Player").transform.position - previousPosition).magnitude / Time.deltaTime;
        previousPosition = GameObject.FindWithTag("Player").transform.position;
        anim.SetFloat("WalkSpeed", curSpeed);
        ohMyGodImBleedingSoMuchPleaseSendHelp = GameObject.FindWithTag("Player").GetComponent<iWantToFuckingKillMyselfBecauseOfShitLikeThis>().fuckery;
        // shooting is set in the same frame the coroutine starts and is cleared only when Fire
        // reaches FinalSprite.
        if(Input.GetMouseButtonDown(0)&&!shooting)
        {
            StartCoroutine(Fire());
            shooting = true;
            GetComponent<AudioSource>().PlayOneShot(ShotSound);
            shootLight.enabled = true;
            RaycastHit hit = new RaycastHit();
            Vector3 aim = GameObject.FindWithTag("Player").GetComponent<iWantToFuckingKillMyselfBecauseOfShitLikeThis>().shittery;
     
            Ray ray = GameObject.FindWithTag("MainCamera").GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            // The casts below use only the ray's origin. Each builds its own direction from aim.
            ray.direction = aim;
            // Each cast adds Random.value/10 - 0.05 to the x and z of aim, a spread of -0.05 to
            // 0.05. On a hit, debris spawns at the hit point, shifted up or down by up to 0.5,
            // with this object's rotation; a miss spawns nothing.
            if(Physics.Raycast(ray.origin,new Vector3(aim.x+Random.value/10-0.05f,aim.y,aim.z+Random.value/10-0.05f),out hit,Mathf.Infinity,myLayerMask)) Instantiate(debris,new Vector3(hit.point.x,hit.point.y+Random.value-0.5f,hit.point.z),transform.rotation);
            if(Physics.Raycast(ray.origin,new Vector3(aim.x+Random.value/10-0.05f,aim.y,aim.z+Random.value/10-0.05f),out hit,Mathf.Infinity,myLayerMask)) Instantiate(debris,new Vector3(hit.point.x,hit.point.y+Random.value-0.5f,hit.point.z),transform.rotation);
            if(Physics.Raycast(ray.origin,new Vector3(aim.x+Random.value/10-0.05f,aim.y,aim.z+Random.value/10-0.05f),out hit,Mathf.Infinity,myLayerMask)) Instantiate(debris,new Vector3(hit.point.x,hit.point.y+Random.value-0.5f,hit.point.z),transform.rotation);
            if(Physics.Raycast(ray.origin,new Vector3(aim.x+Random.value/10-0.05f,aim.y,aim.z+Random.value/10-0.05f),out hit,Mathf.Infinity,myLayerMask)) Instantiate(debris,new Vector3(hit.point.x,hit.point.y+Random.value-0.5f,hit.point.z),transform.rotation);
            if(Physics.Raycast(ray.origin,new Vector3(aim.x+Random.value/10-0.05f,aim.y,aim.z+Random.value/10-0.05f),out hit,Mathf.Infinity,myLayerMask)) Instantiate(debris,new Vector3(hit.point.x,hit.point.y+Random.value-0.5f,hit.point.z),transform.rotation);
            if(Physics.Raycast(ray.origin,new Vector3(aim.x+Random.value/10-0.05f,aim.y,aim.z+Random.value/10-0.05f),out hit,Mathf.Infinity,myLayerMask)) Instantiate(debris,new Vector3(hit.point.x,hit.point.y+Random.value-0.5f,hit.point.z),transform.rotation);
        }
    }
    
    public IEnumerator Fire() 
    {
        foreach(Sprite sprite in sprites)
        {
            GunImage.sprite = sprite;
            if(sprite == FinalSprite) shooting = false;
            // At the open frame the referenced component is disabled, and nothing in this class
            // turns it back on.
            if(sprite == sprOpen) { GetComponent<AudioSource>().PlayOneShot(OpenSound);myFuckingAss.enabled = false;}
            if(sprite == sprLoad) GetComponent<AudioSource>().PlayOneShot(DSDBLOAD);
            if(sprite == sprClose) GetComponent<AudioSource>().PlayOneShot(CloseSound);
            yield return new WaitForSeconds(0.1f);
            // The light goes off after the first 0.1 second wait, so the muzzle flash lasts one
            // sprite frame.
            shootLight.enabled = false;
        }
    }
}
