/*
 * Fades a Text's color toward a random target over each second, then snaps to it and picks a new
 * random target.
 */
using UnityEngine;
using UnityEngine.UI;

public class colorChange : MonoBehaviour {
    private Color targetColor;
    public Text image;
    private float timeLeft = 1f;
    // Use this for initialization
    void Start () {
		targetColor = new Color(Random.value, Random.value, Random.value);
	}
	
	// Update is called once per frame
	void Update () {
        // On the period's last frame it assigns the color outright instead of lerping.
        if(timeLeft <= Time.deltaTime){
            image.color = targetColor;
            targetColor = new Color(Random.value, Random.value, Random.value);
            timeLeft = 1f;
        }else{
            // The lerp fraction grows as timeLeft shrinks: a 0.01 s frame with 0.02 s left closes
            // half the gap.
            image.color = Color.Lerp(image.color, targetColor, Time.deltaTime/ timeLeft);
            timeLeft -= Time.deltaTime;
        }
	}
}
