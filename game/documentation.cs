/*
 * Marks a collectible document as read the first time the Player-tagged object comes within 2
 * units. For each enabled flag whose key is not yet in PlayerPrefs, it writes and saves that key
 * and starts RecordDocument, which shows the saver object for 2 seconds. Start finds saver by tag
 * and hides it after 2 seconds. The seen flag limits the proximity check to one firing per
 * component instance.
 */
using UnityEngine;
using System.Collections;

public class documentation : MonoBehaviour

{


    /// <summary>
    /// seen is set on the first close approach whether or not any flag matched. It is not stored,
    /// so a reloaded scene checks again, and the existing PlayerPrefs keys then prevent repeat
    /// records.
    /// </summary>
    public bool seen;
    /// <summary>
    /// Each bool below enables the Update block that uses the same string as its PlayerPrefs key.
    /// Several can be on for one object, and each enabled one is recorded and announced separately.
    /// </summary>
    public bool doc008;
    public bool doc093;
    public bool doc096;
    public bool doc173;
    public bool doc650;
    public bool doc714;
    public bool doc966;
    public bool doc1142;
    public bool doc3001;
    public bool docIR106;
    public bool docMTF;
    public bool docOBJC;
    public bool docRP;
    public bool docSC;
    public bool draw049;
    public bool draw079;
    public bool draw096;
    public bool draw106;
    public bool draw682;
    public bool drawcwm;
    public bool doc035;
    public bool doc038;
    public bool doc049;
    public bool doc109;
    public bool doc372;
    public bool doc500;
    public bool doc513;
    public bool doc682;
    public bool doc860;
    public bool doc895;
    public bool doc914;
    public bool doc939;
    public bool doc1048;
    public bool doc1048a;
    public bool doc1499;
    public bool doc8601;
    public bool docL1;
    public bool docL2;
    public bool docL3;
    public bool docL4;
    public bool docL5;
    public bool docL6;
    /// <summary>
    /// Distance to the Player-tagged object, recomputed every frame.
    /// </summary>
    public float dist;
    /// <summary>
    /// Assigned in Start from the tag lookup, replacing any value set in the Inspector. Start,
    /// RecordDocument and every other document in the scene all toggle this same object.
    /// </summary>
    public GameObject saver;




    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine. FindWithTag returns only active objects, so
    /// saver must be active when the scene starts; the reference remains usable after the object is
    /// hidden. A record made during this wait ends early: one at 1.5 s is hidden at 2 s instead of
    /// 3.5 s.
    /// </summary>
    IEnumerator Start()
    {


        saver = GameObject.FindWithTag("PieceOfShit");
        yield return new WaitForSeconds(2);
        saver.SetActive(false);
    }
    void Update()
    {


        // If no active Player-tagged object exists, FindWithTag returns null and the transform
        // access throws.
        dist = Vector3.Distance(GameObject.FindWithTag("Player").transform.position, transform.position);
        // The negated test runs the block for any distance below 2 units; a distance of exactly 2
        // stays outside.
        if (!(dist >= 2))
        {


            if (!seen)
            {



                // Because seen is set before the flag checks, an object with no enabled flag, or
                // whose keys all exist already, also stops checking here.
                seen = true;
                // Only the presence of the key matters, since the stored 0 is never read. The key
                // persists between sessions until PlayerPrefs.DeleteAll, which the delsave button
                // in extras calls.
                if (doc008 && !PlayerPrefs.HasKey("doc008"))
                {



                    // Each new key starts its own RecordDocument. Two started in the same frame
                    // end in the same frame, so saver shows for 2 seconds, not 4.
                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc008", 0);
                    // Save runs after each key rather than once at the end, so an object with
                    // several new flags writes to disk once per key.
                    PlayerPrefs.Save();
                }
                if (doc093 && !PlayerPrefs.HasKey("doc093"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc093", 0);
                    PlayerPrefs.Save();
                }
                // doc096 and draw096 are separate keys, so one object can record both.
                if (doc096 && !PlayerPrefs.HasKey("doc096"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc096", 0);
                    PlayerPrefs.Save();
                }
                if (doc173 && !PlayerPrefs.HasKey("doc173"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc173", 0);
                    PlayerPrefs.Save();
                }
                if (doc650 && !PlayerPrefs.HasKey("doc650"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc650", 0);
                    PlayerPrefs.Save();
                }
                if (doc714 && !PlayerPrefs.HasKey("doc714"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc714", 0);
                    PlayerPrefs.Save();
                }
                if (doc966 && !PlayerPrefs.HasKey("doc966"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc966", 0);
                    PlayerPrefs.Save();
                }
                if (doc1142 && !PlayerPrefs.HasKey("doc1142"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc1142", 0);
                    PlayerPrefs.Save();
                }
                if (doc3001 && !PlayerPrefs.HasKey("doc3001"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc3001", 0);
                    PlayerPrefs.Save();
                }
                if (docIR106 && !PlayerPrefs.HasKey("docIR106"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("docIR106", 0);
                    PlayerPrefs.Save();
                }
                if (docMTF && !PlayerPrefs.HasKey("docMTF"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("docMTF", 0);
                    PlayerPrefs.Save();
                }
                if (docOBJC && !PlayerPrefs.HasKey("docOBJC"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("docOBJC", 0);
                    PlayerPrefs.Save();
                }
                if (docRP && !PlayerPrefs.HasKey("docRP"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("docRP", 0);
                    PlayerPrefs.Save();
                }
                if (docSC && !PlayerPrefs.HasKey("docSC"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("docSC", 0);
                    PlayerPrefs.Save();
                }
                if (draw049 && !PlayerPrefs.HasKey("draw049"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("draw049", 0);
                    PlayerPrefs.Save();
                }
                if (draw079 && !PlayerPrefs.HasKey("draw079"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("draw079", 0);
                    PlayerPrefs.Save();
                }
                if (draw096 && !PlayerPrefs.HasKey("draw096"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("draw096", 0);
                    PlayerPrefs.Save();
                }
                if (draw106 && !PlayerPrefs.HasKey("draw106"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("draw106", 0);
                    PlayerPrefs.Save();
                }
                if (draw682 && !PlayerPrefs.HasKey("draw682"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("draw682", 0);
                    PlayerPrefs.Save();
                }
                if (drawcwm && !PlayerPrefs.HasKey("drawcwm"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("drawcwm", 0);
                    PlayerPrefs.Save();
                }
                if (doc035 && !PlayerPrefs.HasKey("doc035"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc035", 0);
                    PlayerPrefs.Save();
                }
                if (doc038 && !PlayerPrefs.HasKey("doc038"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc038", 0);
                    PlayerPrefs.Save();
                }
                if (doc049 && !PlayerPrefs.HasKey("doc049"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc049", 0);
                    PlayerPrefs.Save();
                }
                if (doc109 && !PlayerPrefs.HasKey("doc109"))
                {




                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc109", 0);
                    PlayerPrefs.Save();
                }
                if (doc372 && !PlayerPrefs.HasKey("doc372"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc372", 0);
                    PlayerPrefs.Save();
                }
                if (doc500 && !PlayerPrefs.HasKey("doc500"))
                {




                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc500", 0);
                    PlayerPrefs.Save();
                }
                if (doc513 && !PlayerPrefs.HasKey("doc513"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc513", 0);
                    PlayerPrefs.Save();
                }
                if (doc682 && !PlayerPrefs.HasKey("doc682"))
                {




                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc682", 0);
                    PlayerPrefs.Save();
                }
                if (doc860 && !PlayerPrefs.HasKey("doc860"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc860", 0);
                    PlayerPrefs.Save();
                }
                if (doc895 && !PlayerPrefs.HasKey("doc895"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc895", 0);
                    PlayerPrefs.Save();
                }
                if (doc914 && !PlayerPrefs.HasKey("doc914"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc914", 0);
                    PlayerPrefs.Save();
                }
                if (doc939 && !PlayerPrefs.HasKey("doc939"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc939", 0);
                    PlayerPrefs.Save();
                }
                if (doc1048 && !PlayerPrefs.HasKey("doc1048"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc1048", 0);
                    PlayerPrefs.Save();
                }
                // Keys are compared as whole strings, so doc1048 and doc1048a never stand in for
                // each other.
                if (doc1048a && !PlayerPrefs.HasKey("doc1048a"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc1048a", 0);
                    PlayerPrefs.Save();
                }
                if (doc1499 && !PlayerPrefs.HasKey("doc1499"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc1499", 0);
                    PlayerPrefs.Save();
                }
                if (doc8601 && !PlayerPrefs.HasKey("doc8601"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("doc8601", 0);
                    PlayerPrefs.Save();
                }
                // To add a document, add a bool and a block like these that uses the bool's name
                // as its key.
                if (docL1 && !PlayerPrefs.HasKey("docL1"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("docL1", 0);
                    PlayerPrefs.Save();
                }
                if (docL2 && !PlayerPrefs.HasKey("docL2"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("docL2", 0);
                    PlayerPrefs.Save();
                }
                if (docL3 && !PlayerPrefs.HasKey("docL3"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("docL3", 0);
                    PlayerPrefs.Save();
                }
                if (docL4 && !PlayerPrefs.HasKey("docL4"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("docL4", 0);
                    PlayerPrefs.Save();
                }
                if (docL5 && !PlayerPrefs.HasKey("docL5"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("docL5", 0);
                    PlayerPrefs.Save();
                }
                if (docL6 && !PlayerPrefs.HasKey("docL6"))
                {



                    StartCoroutine(RecordDocument());
                    PlayerPrefs.SetFloat("docL6", 0);
                    PlayerPrefs.Save();
                }
            }
        }
    }
    /// <summary>
    /// Shows saver for 2 seconds. Overlapping calls share one object: with records 1 s apart, the
    /// first call's hide ends the display at 2 s instead of 3. If this object is disabled or
    /// destroyed during the wait, the coroutine stops and saver stays shown.
    /// </summary>
    public IEnumerator RecordDocument()
    {


        saver.SetActive(true);
        yield return new WaitForSeconds(2);
        saver.SetActive(false);
    }
}
