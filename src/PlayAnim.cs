using UnityEngine;

public class PlayAnim : MonoBehaviour {

	public  Animation anim;

	// Use this for initialization
	void Start () {
	
		anim.Play ();
		// timeScale is global and persists across scene loads. Setting it to 1 makes timers and
		// animations run at normal speed here.
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
