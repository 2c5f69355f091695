using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class predeathTimer : MonoBehaviour {

    /**
        This module was the key to making the game profitable. This is the module that has the player watch an advertisement at the cost of losing instantly in order to make the player
        more patient for advertisements that will allow the player to see if they can make it.
    */
    
    /// <summary>
    /// This is a cool down timer. A prompt that only is visible until a few seconds pass by.  Allowing the player to watch an ad or not watch an ad.
    /// </summary>
    public Image timerimg;
    public PlayerPowers player;

    //the predeath is a double canvas, with one that is closer to the background than the other. Having both being the same creates a conflict in activation and deactivation.
    public GameObject predeathOBJ;

    //whenever the player selects yes to an advertisement, this turns true, making the code stop using the timer img.
    public bool notPressed;

	// Use this for initialization
	void Start () {
    //timerimg.fillAmount refers to the bar being filled and empty for the timer.
        timerimg.fillAmount = 1;
        player = GameObject.Find("Player").GetComponent<PlayerPowers>();
        predeathOBJ.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
        if(!notPressed){
            // Dividing by 1e-06 makes this 150000 per second, so the bar empties within the first
            // frame unless time is frozen.
            timerimg.fillAmount -= (.15f * Time.deltaTime)/1e-06f;
        }
        // Reached only while notPressed is false or the bar is already empty; it repeats every
        // frame until the scene changes.
        if(timerimg.fillAmount <= 0){
            player.ischange = true;
            Time.timeScale = 1;
            // Coins from this run are added to the saved total before leaving, defaulting to 0
            // when none were saved.
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins", 0) + player.points);
            SceneManager.LoadScene("DeathScreen");
        }
	}
    /// <summary>
    /// This is a function called to show an add. An advertisement must interact with a button. 
    /// </summary>
    public void ShowAd(){
        // Nothing happens when no ad is ready, so the timer keeps running.
        if(Advertisement.IsReady()){
            Advertisement.Show ("rewardedVideo", new ShowOptions(){resultCallback = HandleAdResult });  
            // Set only once an ad is actually shown, stopping the countdown while it plays.
            notPressed = true;
        }
    }
    /// <summary>
    /// This function is the outcomes for the advertisement shown and it's state after being seen by the user.
    /// </summary>
    /// <param name="result"> The outcome of the advertisement.</param>
    public void HandleAdResult(ShowResult result){
        switch(result){
            //successfully finished watching the advertisement. the player gets extra lives and continues.
            case ShowResult.Finished:
                // Time is restored here because the game may have been frozen while the offer was
                // shown.
                Time.timeScale = 1;
                // Adds one and a half lives, half a heart bar at three lives per full bar.
                player.lives += 1.5f;
                player.explode = true;
                predeathOBJ.SetActive(false);
                // Records that a continue has been used.
                PlayerPrefs.SetInt("HasDied", 1);
                break;
            //failed to load the advertisement. puts player in death scene.
            case ShowResult.Failed:
                // As on the timeout path, this run's coins are added to the saved total first.
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins", 0) + player.points);
                SceneManager.LoadScene("DeathScreen");
                break;
            //Skipped the advertisement. puts the player in death scene.
            case ShowResult.Skipped:
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins", 0) + player.points);
            SceneManager.LoadScene("DeathScreen");
                break;
        }
    }
}
