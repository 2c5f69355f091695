/*
 * Clicking this object's collider shows next and hides thisone and thisone2.
 */
using UnityEngine;

public class tapNext : MonoBehaviour {
    public GameObject next;
    public GameObject thisone;
    public GameObject thisone2;
	// Use this for initialization
	void Start () {
		
	}
	
	void OnMouseDown () {
        next.SetActive(true);
        thisone.SetActive(false);
        thisone2.SetActive(false);
	}
}
