/*
 * After SceneTime seconds, loads the scene whose build index follows the active one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class NextScene : MonoBehaviour {
	public float SceneTime; 
	// Use this for initialization
	void Start () {
		StartCoroutine (nextScene ());
	}
	
	IEnumerator nextScene()
	{

		yield return new WaitForSeconds (SceneTime); 
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex + 1);
	}
}
