using UnityEngine;
using UnityEngine.SceneManagement;

public class rateapp : MonoBehaviour {

    //This just opens the app's store page when called
    public void button(){
        // Opens the store page; the call returns immediately without waiting.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.SaveTheCircle.CyveVik");
    }

    //The return button: Puts the player back in the menu.
    void Update(){
        // Escape is the Android back button, returning to the menu.
        if(Input.GetKeyDown(KeyCode.Escape)){
            SceneManager.LoadScene("MenuScene");
        }
    }
}
