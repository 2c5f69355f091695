using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class deleteNoParent : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	    // Every frame without a parent starts another coroutine; all of them end in the same
	    // Destroy after 1.5 seconds.
	    if(transform.parent == null){
            StartCoroutine(delete());
        }
	}
    IEnumerator delete(){
        yield return new WaitForSeconds (1.5f);
        Destroy(gameObject);
    }
}
