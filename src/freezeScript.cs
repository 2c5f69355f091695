using UnityEngine;

/// <summary>
/// Has no behaviour; attaching it adds nothing to an object.
/// </summary>
public class freezeScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
