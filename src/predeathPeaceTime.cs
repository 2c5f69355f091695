using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class predeathPeaceTime : MonoBehaviour {

    /**
        This module has two functions:
        It activates the predeath screen as a canvas that renders later than it should.
        It waits for the player to finish moving before it's able to afford the player the opportunity to continue.
    */

    //not being used in current build
    public int timer;

    /// <summary>
    /// one is never used in this class; only two is activated.
    /// </summary>
    public GameObject one, two;

    /// <summary>
    /// This function starts the coroutine that activates the predeath screen.
    /// </summary>
    private void OnEnable(){
     // Runs on every enable, so each activation schedules two to appear again.
     StartCoroutine(activate());

     }

	/// <summary>
    /// This function is used to activate the predeath screen after 1e-06 seconds.
    /// </summary>
    /// <returns>Returns IENumerator - used for Coroutines.</returns>
    
	IEnumerator activate(){
		// Waiting any time defers activation to a later frame; the exact duration makes no
		// difference.
		yield return new WaitForSeconds(.000001f);
		two.gameObject.SetActive(true);
	}
}
