/*
 * Each frame, keeps this object pinned near the bottom-right screen corner, five world units in
 * front of the main camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class bottomWrite : MonoBehaviour {
    Vector3 bottomRightScreen;
    Camera mainCam;
	// Use this for initialization
	void Start () {
        mainCam = GameObject.Find("Main Camera").GetComponent<Camera>();
        bottomRightScreen = mainCam.ScreenToWorldPoint(new Vector3(Screen.width - Screen.width / 20, Screen.height / 20, 5f));
    }
	
	// Update is called once per frame
	void Update () {
        // Integer division: on 1920x1080 the pixel is (1824, 54), one twentieth in from each edge.
        bottomRightScreen = mainCam.ScreenToWorldPoint(new Vector3(Screen.width - Screen.width / 20, Screen.height / 20, 5f));
        this.transform.position = bottomRightScreen;
    }
}
