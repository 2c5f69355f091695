using UnityEngine;

public class spin : MonoBehaviour {
    public int speed;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // speed is degrees per second about the z axis; negative values spin the other way.
        this.transform.Rotate(0, 0, speed * Time.deltaTime);
	}
}
