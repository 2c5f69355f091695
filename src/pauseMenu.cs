using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class pauseMenu : MonoBehaviour {

    /**
        This mmodule contains the pause menu.
    */

    public Image image;

    /// <summary>
    /// Its pause flag is cleared on resume; pause does not set it here.
    /// </summary>
    public TouchingGround grnd;

    // timescale is used to remember the timescale as it changes while the game is paused.
    public float timescale;

    //tapblock is an invisible button that converts an on-click to a menu recognized input.  
    public GameObject tapblock;

    public PlayerPowers player;

    public int tap;

	// Use this for initialization
	void Start () {
        player = GameObject.Find("Player").GetComponent<PlayerPowers>();
        grnd = GameObject.Find("levelManager").GetComponent<TouchingGround>();
	}
    
    /// <summary>
    /// This pauses the game. Time.timeScale = 0; By doing this, you can freeze all frame-related mechanics as well as any physics-related events.
    /// </summary>
    public void pause() {

        // the button that started this function is deactivated so that this function may only be called once.
        this.gameObject.GetComponent<Button>().enabled = false; //so you cant double taps the pauses
        
        //tap block takes the user input while the game is paused.
        tapblock.gameObject.SetActive(true);

        //the pause menu image is activated.
        image.gameObject.SetActive(true);

        //the timescale is remembered so that when the time scale is reset to 1, the game doesnt play in the next speed lower, or the timescale isn't set to a speed higher than which it is, as player powers are dependent on the timescale.
        timescale = Time.timeScale;
        // At timeScale 0 the frame-based and physics updates stop, but unscaled input and UI still
        // run.
        Time.timeScale = 0;
        
    }
    public void Update() {

        //if you press escape, you will pause the game.
        if (Input.GetKeyDown(KeyCode.Escape) && !image.gameObject.activeSelf) {

            pause();
        }

    }

    public void unpause() {

        // Run as a coroutine so the wait inside can happen after time is restored.
        StartCoroutine(unpauses());

    }

    /// <summary>
    /// This function unpauses the game and unpauses the lava beneath the player. This function also adds the amount of taps made
    /// while paused to the player's tap counter.
    /// </summary>
    /// <returns>Returns IENumerator - Used for Coroutines.</returns>
    public IEnumerator unpauses() {

        //pause Button is reactivated.
        this.gameObject.GetComponent<Button>().enabled = true;
        
        //timescale is returned to what it was when the user defined it.
        Time.timeScale = timescale;

        //a small wait period so that the timescale is reset before the player is accessed.
        yield return new WaitForSeconds(.2f);
        
        //the pause menu is disabled
        image.gameObject.SetActive(false);

        //the tap block is disabled
        tapblock.gameObject.SetActive(false);

        //the amount of screen taps pressed before unpausing is added to the player's tap counter.
        player.tapcounter += tap;
        Debug.Log("TapCounter" + tap);
        tap = 0;

        //the lava is no longer paused.
        grnd.pause = false;
    }

    /// <summary>
    /// This function is used to load up the menu scene.
    /// </summary>
    public void changeScene() {
        SceneManager.LoadScene("MenuScene");
    }
}
