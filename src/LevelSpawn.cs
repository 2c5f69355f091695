/*
 * Runs the wave progression. One coroutine started in Start spawns enemies at random spawn points,
 * raises curLevel after each wave, and grows the enemy counts within each band of five levels.
 * Each level-up plays the level animation and calls lifeIncrease, which adds lives based on a
 * PastLevel10 PlayerPrefs flag set from curLevel. Update writes the same flag and refreshes the
 * level label every frame. The bands share numEnemies, the enemyN caps, their float counters and
 * the two wait times, so each band's setup changes values the later bands build on.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


public class LevelSpawn : MonoBehaviour {



	public int curLevel =0;
	/// <summary>
	/// numEnemies is the count of base enemies per wave; enemy2 to enemy6 cap the extra enemy
	/// types, checked against the matching float counters below.
	/// </summary>
	public int numEnemies, enemy2, enemy3, enemy4, enemy5,  enemy6;
	public GameObject enemyPrefab1, enemyPrefab2,enemyPrefab3, enemyPrefab4, enemyPrefab5, enemyPrefab6;
	/// <summary>
	/// Must hold at least one transform; the integer Random.Range excludes its upper bound, so any
	/// drawn index is valid.
	/// </summary>
	public Transform[] spawnLocation;
	/// <summary>
	/// Times are in seconds. Each enemyNCount counts extra spawns of its type in the current wave
	/// and is reset to 0 after every wave.
	/// </summary>
	public float  startWait, spawnWait, waveWait, enemy2Count, enemy3Count, enemy4Count, enemy5Count, enemy6Count;

	public Text levelText;
	public PlayerPowers player;

	public Animation level;

	public Text heartadditon;
	// Use this for initialization
	void Start () {
		// The coroutine runs only up to its first wait here, so player is found below before any
		// lifeIncrease call can use it.
		StartCoroutine (SpawnWaves ());

		player = GameObject.Find ("Player").GetComponent<PlayerPowers> ();

		// PlayerPrefs keeps the flag between sessions, so it is reset here at start.
		PlayerPrefs.SetInt ("PastLevel10", 0);

	
	}




	// Update is called once per frame
	void Update () {

		levelText.text = "Level:" + curLevel.ToString ();

		// The flag is refreshed here each frame, and by lifeIncrease before it reads it.
		if (curLevel < 10) {
		
			PlayerPrefs.SetInt ("PastLevel10", 0);
		}

		if (curLevel >= 10) {	
	
			PlayerPrefs.SetInt ("PastLevel10", 1);
		}
				

		
	}

	/// <summary>
	/// Called once per level-up from SpawnWaves. Below level 10 it adds 0.5 lives and shows "+0.5";
	/// from 10 on it adds 1 and shows "+1". For example, finishing level 9 makes curLevel 10, so
	/// that level-up already gives +1.
	/// </summary>
	public void lifeIncrease()
	{

		// Writing the flag here makes the checks below see the curLevel just incremented, without
		// waiting for the next Update.
		PlayerPrefs.SetInt ("PastLevel10", curLevel >= 10 ? 1 : 0);

		if (PlayerPrefs.GetInt ("PastLevel10", 0) == 0) {

			heartadditon.gameObject.SetActive (true);
			heartadditon.text = "+0.5";


			player.lives = player.lives + 0.5f;
		}

		// The flag is only ever 0 or 1 at this point, so exactly one of the two branches runs.
		if (PlayerPrefs.GetInt ("PastLevel10", 0) == 1) {
			heartadditon.text = "+1";
			heartadditon.gameObject.SetActive (true);

			player.lives = player.lives + 1f;
		}



	}

	IEnumerator SpawnWaves () 
	{
		
		yield return new WaitForSeconds (startWait);


		// Levels 0 to 4 use only the first prefab and add three base enemies per wave. For
		// example, a starting count of 4 gives waves of 4, 7, 10, 13 and 16.
		while (curLevel < 5) {

			for (int i = 0; i < numEnemies; i++) 
			{

				Instantiate (enemyPrefab1, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);
		
				// Every spawn is followed by a spawnWait pause, so a wave of n base enemies lasts
				// at least n times spawnWait before the waveWait pause.
				yield return new WaitForSeconds (spawnWait);
			}

			yield return new WaitForSeconds (waveWait);
			// curLevel rises before lifeIncrease so that its level check uses the new level.
			curLevel++;
			level.Play ();

			lifeIncrease ();
			numEnemies = numEnemies + 3;


		}



		//Level 5 to 9

		
		if (curLevel == 5) {


			// This setup runs only when the previous loop ends at exactly 5; a curLevel that
			// starts between 6 and 9 skips it and keeps the Inspector counts. It replaces the
			// grown counts with fixed ones, adds 0.5 s to waveWait and cuts spawnWait to 80%.
			numEnemies = 7; 
			enemy2 = 2;
			enemy2Count = 0f;
			waveWait = waveWait + 0.5f;
			spawnWait = spawnWait * .8f;

		}

		while (curLevel >=5 && curLevel< 10) 
		{

			for (int i = 0; i < numEnemies; i++) {

				Instantiate (enemyPrefab1, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);

				yield return new WaitForSeconds (spawnWait);

		



				//------------------------

				if (enemy2Count <= enemy2) {

					// The counter test is <=, so a cap of 2 lets three of this type spawn per
					// wave, one after each base enemy until the cap is passed.
					Instantiate (enemyPrefab2, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);

					yield return new WaitForSeconds (spawnWait);

					enemy2Count = enemy2Count + 1;


				}
		
		


			}

			yield return new WaitForSeconds (waveWait);
			curLevel++;
			level.Play ();

			lifeIncrease ();
			// Each wave in this band adds two base enemies and two to the type-2 cap. For example,
			// 7 and 2 at level 5 become 9 and 4 at level 6.
			numEnemies = numEnemies + 2;
			enemy2 = enemy2 + 2;
			// The counter is reset so the next wave can spawn up to its new cap.
			enemy2Count = 0;



		}

		//Level 10 to 14

		if (curLevel == 10) {



			numEnemies = 15; 
			enemy2 = 10;
			enemy3 = 6;
		
			enemy2Count = 0f;
			enemy3Count = 0f;


			waveWait = waveWait + 0.5f;
			// The spawnWait cuts compound: after the level 5 and level 10 setups it is 0.8 × 0.8 =
			// 0.64 of its starting value.
			spawnWait = spawnWait * .8f;
		}


		while (curLevel >= 10 && curLevel <15) {

			for (int i = 0; i < numEnemies; i++) {

				Instantiate (enemyPrefab1, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);

				yield return new WaitForSeconds (spawnWait);


				//--------
				if (enemy2Count <= enemy2) {

					Instantiate (enemyPrefab2, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);

					yield return new WaitForSeconds (spawnWait);

					enemy2Count = enemy2Count + 1;


				}

				//-----------

				if (enemy3Count <= enemy3) {

					Instantiate (enemyPrefab3, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);

					yield return new WaitForSeconds (spawnWait);

					enemy3Count = enemy3Count + 1;


				}

			

			}

			yield return new WaitForSeconds (waveWait);
			curLevel++;
			level.Play ();

			lifeIncrease ();


			// In this band the base count grows by three per wave and each extra-type cap by two.
			numEnemies = numEnemies + 3;
			enemy2 = enemy2 + 2;
			enemy3 = enemy3 + 2;

			enemy2Count = 0;
			enemy3Count = 0f;
		

		}

		//Level 15 to 19


		if (curLevel == 15) {



			numEnemies = 22;
			enemy2 = 13;
			enemy3 = 12;
			enemy4 = 6;

			enemy4Count = 0f;
			enemy2Count = 0f;
			enemy3Count = 0f;


			waveWait = waveWait + 0.5f;
			// The cut to 75% brings spawnWait to 0.64 × 0.75 = 0.48 of its starting value.
			spawnWait = spawnWait * .75f;
		}


		while (curLevel >= 15 && curLevel < 20) {

			for (int i = 0; i < numEnemies; i++) {

				Instantiate (enemyPrefab1, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);

				yield return new WaitForSeconds (spawnWait);


				//--------
				if (enemy2Count <= enemy2) {

					Instantiate (enemyPrefab2, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);
					yield return new WaitForSeconds (spawnWait);

					enemy2Count = enemy2Count + 1;


				}

				//-----------

				if (enemy3Count <= enemy3) {

					Instantiate (enemyPrefab3, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);

					yield return new WaitForSeconds (spawnWait);

					enemy3Count = enemy3Count + 1;


				}

				//-------------


				if (enemy4Count <= enemy4) {

					Instantiate (enemyPrefab4, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);

					yield return new WaitForSeconds (spawnWait);

					enemy4Count = enemy4Count + 1;

				}

			}

			yield return new WaitForSeconds (waveWait);
			curLevel++;
			level.Play ();
			lifeIncrease ();

			//increase by 2

			numEnemies = numEnemies + 2;
			enemy2 = enemy2 + 2;
			enemy3 = enemy3 + 2;
			enemy4 = enemy4 + 2;

			enemy2Count = 0;
			enemy4Count = 0f;
			enemy3Count = 0f;


		}

		//Level 20 to 24

		if (curLevel == 20) {



			numEnemies = 23;
			enemy2 = 17;
			enemy3 = 17;
			enemy4 = 14;
			enemy5 = 6;

			enemy4Count = 0f;
			enemy2Count = 0f;
			enemy3Count = 0f;
			enemy5Count = 0f;


			waveWait = waveWait + 0.5f;
			// From level 20 spawnWait grows by 5% instead, e.g. from 0.48 to 0.504 of its starting
			// value.
			spawnWait = spawnWait * 1.05f;
		}


		while (curLevel >= 20 && curLevel < 25) {

			for (int i = 0; i < numEnemies; i++) {

				Instantiate (enemyPrefab1, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);

				yield return new WaitForSeconds (spawnWait);


				//--------
				if (enemy2Count <= enemy2) {

					Instantiate (enemyPrefab2, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);

					yield return new WaitForSeconds (spawnWait);

					enemy2Count = enemy2Count + 1;


				}

				//-----------

				if (enemy3Count <= enemy3) {

					Instantiate (enemyPrefab3, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);

					yield return new WaitForSeconds (spawnWait);

					enemy3Count = enemy3Count + 1;


				}

				//-------------


				if (enemy4Count <= enemy4) {

					Instantiate (enemyPrefab4, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);

					yield return new WaitForSeconds (spawnWait);

					enemy4Count = enemy4Count + 1;

				}

				//-------------


				if (enemy5Count <= enemy5) {

					Instantiate (enemyPrefab5, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);

					yield return new WaitForSeconds (spawnWait);

					enemy5Count = enemy5Count + 1;


				}

			}

			yield return new WaitForSeconds (waveWait);
			curLevel++;
			level.Play ();
			lifeIncrease ();

			//increase by 2

			numEnemies = numEnemies + 2;
			enemy2 = enemy2 + 2;
			enemy3 = enemy3 + 2;
			enemy4 = enemy4 + 2;
			enemy5 = enemy5 + 2;

			enemy2Count = 0;
			enemy4Count = 0f;
			enemy3Count = 0f;
			enemy5Count = 0f;


		}

		// Level 25 to 29

		if (curLevel == 25) {



			numEnemies = 28;
			enemy2 = 22;
			enemy3 = 22;
			enemy4 = 17;
			enemy5 = 12;
			enemy6 = 5;
	

			enemy4Count = 0f;
			enemy2Count = 0f;
			enemy3Count = 0f;
			enemy5Count = 0f;
			enemy6Count = 0f;


			waveWait = waveWait + 0.5f;
			// A further 5% brings it to about 0.529 of its starting value.
			spawnWait = spawnWait * 1.05f;
		}


		// The last band runs through level 49. After the wave that makes curLevel 50, the loop and
		// the coroutine end, so spawning stops.
		while (curLevel >= 25 && curLevel < 50) {

			for (int i = 0; i < numEnemies; i++) {

				// Within each step the base enemy comes first, then each extra type still under
				// its cap in order 2 to 6, each with its own spawnWait pause, so early steps in a
				// wave take longest.
				Instantiate (enemyPrefab1, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);

				yield return new WaitForSeconds (spawnWait);


				//--------
				if (enemy2Count <= enemy2) {

					Instantiate (enemyPrefab2, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);

					yield return new WaitForSeconds (spawnWait);

					enemy2Count = enemy2Count + 1;


				}

				//-----------

				if (enemy3Count <= enemy3) {

					Instantiate (enemyPrefab3, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);

					yield return new WaitForSeconds (spawnWait);

					enemy3Count = enemy3Count + 1;


				}

				//-------------


				if (enemy4Count <= enemy4) {

					Instantiate (enemyPrefab4, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);

					yield return new WaitForSeconds (spawnWait);

					enemy4Count = enemy4Count + 1;

				}

				//-------------


				if (enemy5Count <= enemy5) {

					Instantiate (enemyPrefab5, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);

					yield return new WaitForSeconds (spawnWait);

					enemy5Count = enemy5Count + 1;


				}

				//-------------

				if (enemy6Count <= enemy6) {
					
					Instantiate (enemyPrefab6, spawnLocation [Random.Range (0, spawnLocation.Length)].transform.position, Quaternion.identity);
					
					yield return new WaitForSeconds (spawnWait);
					
					enemy6Count++;
				}

			}

			yield return new WaitForSeconds (waveWait);
			curLevel++;
			level.Play ();
			lifeIncrease ();
			

			numEnemies = numEnemies + 2;
			enemy2 = enemy2 + 2;
			enemy3 = enemy3 + 2;
			enemy4 = enemy4 + 2;
			enemy5 = enemy5 + 2;
			enemy6 = enemy6 + 2;

			enemy2Count = 0;
			enemy4Count = 0f;
			enemy3Count = 0f;
			enemy5Count = 0f;
			enemy6Count = 0f;


		}

	}

}
