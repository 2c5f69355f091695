using UnityEngine;

public class Landscape : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Screen.orientation = ScreenOrientation.Landscape;
	}
	
	// Update is called once per frame
	void Update () {

		// Forcing landscape every frame keeps overriding any orientation change made elsewhere.
		Screen.orientation = ScreenOrientation.Landscape;
	}
}
