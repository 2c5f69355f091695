/*
 * Moves the object each frame along a random direction chosen at start, with optional extra
 * movement from scene gravity.
 */
using UnityEngine;




public class  CFX_Demo_RandomDirectionTranslate : MonoBehaviour 
{
	public bool gravity = false;
	public float speed = 30f;
	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;
	
	
	private Vector3 dir;
	

	/////////////////////////////////////////////////////

	void  Start ()
	{
		dir = new Vector3 (
			Random.Range (0f, 360f), Random.Range (0f, 360f), Random.Range (0f, 360f))
			.normalized;
		// Zeroes each component whose axis entry is 0; with the default forward axis only a Z
		// length between 0 and 1 remains.
		dir.Scale (axis);
		dir += baseDir;
	}
	
	void  Update () 
	{
		transform.Translate (dir * speed * Time.deltaTime);
		if (gravity)
			transform.Translate (Physics.gravity * Time.deltaTime);
	}
	
	/////////////////////////////////////////////////////
}
