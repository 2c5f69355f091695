using UnityEngine;
using UnityEngine.UI;

public class menucoin : MonoBehaviour {
    public Text cointxt;

	// Use this for initialization
	void Start () {
        Screen.fullScreen = true;
	}
	
	// Update is called once per frame
	void Update () {
        // Rewritten every frame so changes to the saved coin total show at once.
        cointxt.text = "  " + PlayerPrefs.GetInt("TotalCoins");
	}
}
