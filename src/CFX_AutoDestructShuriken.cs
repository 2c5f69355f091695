using UnityEngine;
using System.Collections;




[RequireComponent(typeof(ParticleSystem))]

public class  CFX_AutoDestructShuriken : MonoBehaviour 
{
	// Destroys (or only deactivates) this object once its Particle System, including children, is no longer alive
	public bool OnlyDeactivate;
	
	
	/////////////////////////////////////////////////////

	void  OnEnable ()
	{
		// This is started on every enable. Deactivation stops coroutines, so a reused object
		// checks again after being re-enabled.
		StartCoroutine("CheckIfAlive");
	}
	
	IEnumerator CheckIfAlive () 
	{		
		ParticleSystem ps = GetComponent<ParticleSystem>();
		
		while(ps != null)
		{
			// Liveness is polled every half second, so the object can outlast its particles by up
			// to 0.5 s.
			yield return new WaitForSeconds(0.5f);
			// Passing true also counts child particle systems.
			if(!ps.IsAlive(true))
			{
				if(OnlyDeactivate) 
					gameObject.SetActive(false);
				else
					GameObject.Destroy(gameObject);
				
				// This ends the coroutine so that a deactivated object never gets a second
				// SetActive.
				break;
			}
		}
	}

	/////////////////////////////////////////////////////
}
