using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class preloadFade : MonoBehaviour {

    public Image image;
    public Color col;
 

    // Use this for initialization
    void Start(){
        // Orientation is forced on start and again every frame so it cannot change during the
        // splash.
        Screen.orientation = ScreenOrientation.Portrait;
        this.image.gameObject.SetActive(true);
        StartCoroutine(faded());
        AdManager.Instance.ShowBannerP();
    }
    public void Update() {
        Screen.orientation = ScreenOrientation.Portrait;
        
    }
    /// <summary>
    /// This is a list of coroutines.  The code essentially waits for time to elapse while changes in time in the meanwhile.
    /// </summary>
    /// <returns> IENumerator - Used for Coroutines.</returns>
    IEnumerator faded(){
        //WaitForSeconds (#) is used to freeze time for the code for a certain amount of seconds.

        //a counter that removes the alpha channel
        yield return new WaitForSeconds(1f);
        // Steps alpha down by 0.1 every 0.025 seconds; starting from 1 this takes about 11 steps,
        // roughly a quarter second.
        while(col.a>=0.0f){
        this.image.color = col;
        // Alpha ends slightly below zero, so the fade-in loop starts from a small negative value.
        col.a -= 0.1f;
          yield return new WaitForSeconds(0.025f);
        }
        //Waits for a few seconds before label fades in for resonance.
        yield return new WaitForSeconds(1.5f);
 //a counter that adds the alpha channel
        while(col.a<=1.0f){
        this.image.color = col;
        // The last colour written has alpha at most 1, so overshooting past 1 never reaches the
        // image.
        col.a += 0.1f;
          yield return new WaitForSeconds(0.025f);
        }
        yield return new WaitForSeconds(1.0f);
        SceneManager.LoadScene("MenuScene");
    }

}
