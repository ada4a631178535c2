/*
 * Moves an enemy toward the player after a 30-frame spawn delay and pauses it after it touches
 * another enemy; on a bullet hit it adds 10 score, lets the spawner update its count, and destroys
 * the enemy and the bullet.
 */
using UnityEngine;

public class EnemyMovementScript : MonoBehaviour {
	private GameObject Player;
	public GameObject EnemySpawner;
	float speed = 0.09f;
	public float minSpeed = 0.05f;
	public float maxSpeed = 0.11f;
	private int framesPassed;
	private int framesSinceSpawn;
	bool moving = true;

	// Use this for initialization
	void Start () {
		Player = GameObject.Find ("Player");
		EnemySpawner = GameObject.Find ("EnemySpawner");
		// This speed is a step in world units per frame, not scaled by deltaTime.
		speed = Random.Range(minSpeed, maxSpeed);
	}
	
	// Update is called once per frame
	void Update () {
		    if (framesSinceSpawn >= 30) {
			if (moving) {
				transform.position = Vector2.MoveTowards (transform.position, Player.transform.position, speed);
			}
		// framesPassed counts 0 to 9 over ten frames, and the eleventh frame resumes movement, so
		// movement stays stopped for 11 frames.
		if (!moving) {
			if (framesPassed == 10) {
				moving = true;
				framesPassed = 0;
			} else {
				framesPassed++;
			}
		}
	} else {
			framesSinceSpawn++;
	}
}

	void OnTriggerEnter2D(Collider2D collider) 
	{
		if (collider.gameObject.tag == "Enemy") {
			Debug.Log ("Enemy Collision!");
			moving = false;
		}
		if (collider.gameObject.tag == "Bullet") {
			Player.GetComponent<PlayerMovement> ().IncreaseScore (10);
			EnemySpawner.GetComponent<SpawnScript> ().CheckForNewWave ();
			Destroy (collider.gameObject);
			Destroy (gameObject);
		}
	}
}
