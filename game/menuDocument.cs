/*
 * Shows one collectible document on the menu, drawn white if its PlayerPrefs key exists and black
 * if it does not. Start caches the rest position and finds the shared "namings" TextMesh. Clicking
 * toggles between a zoomed and a rest position, and hovering writes the title into that shared
 * text. Update repaints the document on every frame and moves it only while it is unlocked.
 */
using System;
using UnityEngine;

[Serializable]
public class menuDocument : MonoBehaviour
{
	/// <summary>
	/// Easing rate for the zoom movement; the constructor sets it to 5.
	/// </summary>
	public float smooth;

	/// <summary>
	/// Local position the document eases toward while zoomed.
	/// </summary>
	public Vector3 zoom;

	/// <summary>
	/// Rest position, captured in Start from the starting localPosition.
	/// </summary>
	private Vector3 normal;

	/// <summary>
	/// Must exactly match one of the titles listed in Update, or the document stays black.
	/// </summary>
	public string title;

	public bool isZoomed;

	/// <summary>
	/// A single TextMesh shared by every document, so only one hovered title shows at a time.
	/// </summary>
	public TextMesh texts;

	public menuDocument()
	{
		smooth = 5;
	}

	public virtual void Start()
	{
		normal = base.transform.localPosition;
		// Requires a scene object named "namings" with a TextMesh; otherwise texts is null and the
		// mouse handlers fail.
		texts = GameObject.Find("namings").GetComponent<TextMesh>();
	}

	public virtual void OnMouseDown()
	{
		// Toggles even on a locked document, but Update moves only unlocked ones, so a locked one
		// stays where it is.
		isZoomed = !isZoomed;
		texts.text = string.Empty;
	}

	public virtual void OnMouseOver()
	{
		// White is the unlocked state set by Update, so locked (black) or zoomed documents show no
		// title.
		if (GetComponent<Renderer>().material.color == Color.white && !isZoomed)
		{
			texts.text = title;
		}
	}

	public virtual void OnMouseExit()
	{
		texts.text = string.Empty;
	}

	public virtual void Update()
	{
		optbut options = (optbut)GameObject.Find("optdlyacih").GetComponent(typeof(optbut));
		// Each title is paired with its own PlayerPrefs key, and the document counts as unlocked
		// when the pair matching its title has a stored key.
		if (this.title == "SCP-008" && PlayerPrefs.HasKey("doc008") || (this.title == "SCP-093" && PlayerPrefs.HasKey("doc093") || (this.title == "SCP-096" && PlayerPrefs.HasKey("doc096") || (this.title == "SCP-173" && PlayerPrefs.HasKey("doc173") || (this.title == "SCP-650" && PlayerPrefs.HasKey("doc650") || (this.title == "SCP-714" && PlayerPrefs.HasKey("doc714") || (this.title == "SCP-966" && PlayerPrefs.HasKey("doc966") || (this.title == "SCP-1162" && PlayerPrefs.HasKey("doc1142") || (this.title == "SCP-3001" && PlayerPrefs.HasKey("doc3001") || (this.title == "Incident Report SCP-106-0204" && PlayerPrefs.HasKey("docIR106") || (this.title == "Mobile Task Forces" && PlayerPrefs.HasKey("docMTF") || (this.title == "SCP Object Classes" && PlayerPrefs.HasKey("docOBJC") || (this.title == "Recall Protocol SCP-106-N" && PlayerPrefs.HasKey("docRP") || (this.title == "Standard Security Clearance Levels" && PlayerPrefs.HasKey("docSC") || (this.title == "Mysterious Drawing 1" && PlayerPrefs.HasKey("draw049") || (this.title == "Mysterious Drawing 2" && PlayerPrefs.HasKey("draw079") || (this.title == "Mysterious Drawing 3" && PlayerPrefs.HasKey("draw096") || (this.title == "Mysterious Drawing 4" && PlayerPrefs.HasKey("draw106") || (this.title == "Mysterious Drawing 5" && PlayerPrefs.HasKey("draw682") || (this.title == "Mysterious Drawing 6" && PlayerPrefs.HasKey("drawcwm") || (this.title == "SCP-035" && PlayerPrefs.HasKey("doc035") || (this.title == "SCP-038" && PlayerPrefs.HasKey("doc038") || (this.title == "SCP-049" && PlayerPrefs.HasKey("doc049") || (this.title == "SCP-109" && PlayerPrefs.HasKey("doc109") || (this.title == "SCP-372" && PlayerPrefs.HasKey("doc372") || (this.title == "SCP-500" && PlayerPrefs.HasKey("doc500") || (this.title == "SCP-513" && PlayerPrefs.HasKey("doc513") || (this.title == "SCP-682" && PlayerPrefs.HasKey("doc682") || (this.title == "SCP-860" && PlayerPrefs.HasKey("doc860") || (this.title == "SCP-895" && PlayerPrefs.HasKey("doc895") || (this.title == "SCP-914" && PlayerPrefs.HasKey("doc914") || (this.title == "SCP-939" && PlayerPrefs.HasKey("doc939") || (this.title == "SCP-1048" && PlayerPrefs.HasKey("doc1048") || (this.title == "SCP-1048-A" && PlayerPrefs.HasKey("doc1048a") || (this.title == "SCP-1499" && PlayerPrefs.HasKey("doc1499") || (this.title == "SCP-860-1" && PlayerPrefs.HasKey("doc8601") || (this.title == "Dr. L's note 1" && PlayerPrefs.HasKey("docL1") || (this.title == "Dr. L's note 2" && PlayerPrefs.HasKey("docL2") || (this.title == "Dr. L's note 3" && PlayerPrefs.HasKey("docL3") || (this.title == "Dr. L's note 4" && PlayerPrefs.HasKey("docL4") || (this.title == "Dr. L's note 5" && PlayerPrefs.HasKey("docL5") || this.title == "Dr. L's note 6" && PlayerPrefs.HasKey("docL6"))))))))))))))))))))))))))))))))))))))))))
		{
			GetComponent<Renderer>().material.color = Color.white;
			if (this.isZoomed)
			{
				// Each frame covers the fraction deltaTime times smooth of the remaining distance:
				// at 60 fps with smooth 5 that is about 8%, so the motion slows as it nears the
				// target.
				base.transform.localPosition = Vector3.Lerp(base.transform.localPosition, this.zoom, Time.deltaTime * this.smooth);
			}
			else
			{
				base.transform.localPosition = Vector3.Lerp(base.transform.localPosition, this.normal, Time.deltaTime * this.smooth);
			}
		}
		else
		{
			// Locked documents turn black and keep their current position.
			GetComponent<Renderer>().material.color = Color.black;
		}
	}

}
