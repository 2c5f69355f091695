/*
 * Shows a short-lived black text label that turns toward the main camera, fades, briefly swells
 * and then shrinks. Start finds the camera and the TextMesh, runs two coroutines alongside
 * Update's facing step, and schedules the object's destruction half a second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class LookAt : MonoBehaviour {
	public GameObject lookee;
	public int multiplier;

	public TextMesh txt;
	// Use this for initialization
	void Start () {

		lookee =  GameObject.Find("Main Camera");
		txt = gameObject.GetComponent<TextMesh> ();
		txt.color = Color.black;

		StartCoroutine (Fading ());
		StartCoroutine(scaling()); 
		Destroy(gameObject,0.5f);

	
	}
	
	// Update is called once per frame
	void Update () {

		transform.LookAt(2 * transform.position - lookee.transform.position);
		// This overwrites the rotation LookAt just computed with a fixed orientation.
		transform.eulerAngles = new Vector3 (90, -180, -180);
	
	

	
	}

	IEnumerator Fading()
	{

		float alphaColour = 0.8f;
		while(true)
		{
			yield return new WaitForSeconds (0.005f);

			txt.color = new Color (0, 0, 0, alphaColour);
			// Alpha starts at 0.8 and drops 0.05 per step, reaching 0 after 16 steps; each wait
			// lasts at least one frame.
			alphaColour = alphaColour - 0.05f;


		}
	}

	IEnumerator scaling()
	{
		this.transform.localScale = new Vector3 (this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z);
		yield return new WaitForSeconds (.02f);
		// The first two steps grow the label, with X growing less than Y and Z. After that it
		// shrinks by 10% per step until it is destroyed.
		this.transform.localScale = new Vector3 (this.transform.localScale.x*1.05f, this.transform.localScale.y*1.1f, this.transform.localScale.z*1.1f);
		yield return new WaitForSeconds (.02f);
		this.transform.localScale = new Vector3 (this.transform.localScale.x*1.05f, this.transform.localScale.y*1.1f, this.transform.localScale.z*1.1f);
		yield return new WaitForSeconds (.02f);
		while (true) {

			this.transform.localScale = new Vector3(this.transform.localScale.x*0.9f,this.transform.localScale.y*0.9f,this.transform.localScale.z*0.9f);
			yield return new WaitForSeconds (.02f);
			}

	}
}
