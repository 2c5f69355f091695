/*
 * Spins the object each frame at rotation degrees per second, about its own axes or world axes as
 * space picks.
 */
using UnityEngine;




public class  CFX_AutoRotate : MonoBehaviour 
{
	public Vector3 rotation;
	public Space space = Space.Self;
	
	
	/////////////////////////////////////////////////////

	void  Update ()
	{
		transform.Rotate (rotation * Time.deltaTime, space);
	}
	
	/////////////////////////////////////////////////////
}
