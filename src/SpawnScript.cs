/*
 * Spawns enemies at random integer points, x in -20 to 19 and y in -14 to 13, starting 23 seconds
 * in; CheckForNewWave, called on each enemy death, lowers the count and, at zero, raises the wave
 * size and wave number.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SpawnScript : MonoBehaviour {
	public GameObject enemy;
	public int maxNumberOfEnemies;
	public int numberOfEnemies;
	int posX;
	int posY;
	int framesPassed;
	bool newWave;
	public Text WaveText;
	public int waveNumber = 1;
	
	// Use this for initialization
	IEnumerator Start () {


		yield return new WaitForSeconds (23f);
		newWave = true;
		SpawnEnemies ();
	}
	
	// Update is called once per frame
	void Update () {
		// framesPassed resets only when a wave is pending, so once it reaches 60 the check runs
		// every frame until a wave triggers, after which the 60-frame count starts again.
		if (framesPassed == 60) {
			if (newWave) {
				while (numberOfEnemies < maxNumberOfEnemies) {
					SpawnEnemies ();
					if (numberOfEnemies == maxNumberOfEnemies) {
						newWave = false;
					}
				}
			
			framesPassed = 0;
		}
	}
	else {
			framesPassed++;
	}
		WaveText.text = waveNumber.ToString ();
}

	void SpawnEnemies ()
	{
		posX = Random.Range (-20, 20);
		posY = Random.Range (-14, 14);
		Vector2 whereToSpawn = new Vector2 (posX, posY);
		Instantiate (enemy, whereToSpawn, Quaternion.identity);
		numberOfEnemies++;
	}

	public void CheckForNewWave()
	{
		Debug.Log ("Working");
		numberOfEnemies--;
		Debug.Log ("Number of enemies: " + numberOfEnemies);

		if (numberOfEnemies <= 0) 
		{

			newWave = true;
			Debug.Log ("New wave");
			maxNumberOfEnemies++;
			waveNumber++;





		}
	}
}
