/*
 * Moves the player from the Vertical and Horizontal axes and shows score and health every frame;
 * touching an enemy costs a life, destroys the enemy, updates the spawner's count, and loads the
 * game-over scene when health reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMovement : MonoBehaviour {

	Vector3 lookTarget;
	public int MoveSpeed = 10;
	public int Health = 3;
	public SpawnScript EnemySpawner;
	public GameObject Hearts;
	public Text ScoreText;
	public Text HealthText;
	int score = 0;
	int HealthIterator;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
		// Axis values from -1 to 1 scale MoveSpeed; for example, at the default of 10, full right
		// input moves the player 10 units per second.
		transform.Translate(Vector3.up * MoveSpeed * Time.deltaTime * Input.GetAxis("Vertical"));
		transform.Translate(Vector3.right * MoveSpeed * Time.deltaTime * Input.GetAxis ("Horizontal"));

		if (Input.GetKeyDown (KeyCode.Space)) {
			Debug.Log ("Pause button pressed");
		}

		ScoreText.text = score.ToString();
		HealthText.text = Health.ToString();

}

	void OnTriggerEnter2D(Collider2D collider) 
		{
		if (collider.gameObject.tag == "Enemy") {
			Debug.Log ("Player hit");
			Health--;
			Debug.Log (Health);
			EnemySpawner.CheckForNewWave ();
			Destroy (collider.gameObject);
			if (Health == 0) {


				Application.LoadLevel("GameOverScene");
			}

		}
	}


	public void IncreaseScore(int Score = 10)
	{
		score += Score;



	}
}
