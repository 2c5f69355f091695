using UnityEngine;
using UnityEngine.UI;

public class livesUI : MonoBehaviour {

    public Image hearts;
    public PlayerPowers player;
    public float playerLives;
	// Use this for initialization
	void Start () {
        player = GameObject.Find("Player").GetComponent<PlayerPowers>();
        hearts.fillAmount = 1;
	}
	
	// Update is called once per frame
	void Update () {
        playerLives = player.lives;
        // Three lives fill the bar completely; playerLives is a float so 1.5 lives shows half.
        hearts.fillAmount = playerLives / 3;
	}
}
