/*
 * Lets the player strum a note while it overlaps this trigger: entering records the note's colour
 * tag and collider, and a matching colour button held during a Strum press fires a bullet through
 * the laser spawner and destroys the note. Leaving the trigger clears the state and destroys the
 * note, so missed notes vanish as well.
 */
using UnityEngine;

public class HitNoteScript : MonoBehaviour {
	bool canStrum;
	string noteColour;
	public GameObject laserSpawn;
	public Collider2D noteCollider;



	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown("Strum"))
		{
			Debug.Log("Strum");
		}
	

	// CheckNote runs only on the frame Strum goes down while a note overlaps.
	if (canStrum) {
			if (Input.GetButtonDown ("Strum")) {
				Debug.Log ("Strum");
				CheckNote ();

			}

		
}


}

	void OnTriggerEnter2D(Collider2D note) {
		canStrum = true;
		if (note.CompareTag ("Green")) {
			noteColour = "Green";

		}
		if (note.CompareTag ("Red")) {
			noteColour = "Red";

		}
		if (note.CompareTag ("Yellow")) {
			noteColour = "Yellow";

		}
		if (note.CompareTag ("Blue")) {
			noteColour = "Blue";

		}
		if (note.CompareTag ("Orange")) {
			noteColour = "Orange";

		}
		noteCollider = note;

	}

	void OnTriggerExit2D(Collider2D note) {
		canStrum = false;
		noteColour = "None";
		Destroy (note.gameObject);
		 

	}

	void CheckNote ()
	{
		Debug.Log (noteColour);
		// Only the first held colour button, in the order Green, Red, Yellow, Blue, Orange, is
		// compared; a mismatch does nothing.
		if (Input.GetButton ("Green")) {
			if (noteColour == "Green") {
				FireBullet ();
				RemoveNote ();
			}
		} 
		else if (Input.GetButton ("Red")) {
			if (noteColour == "Red") {
				FireBullet ();
				RemoveNote ();
			}

		}	else if (Input.GetButton ("Yellow")) {
			if (noteColour == "Yellow") {
				FireBullet ();
				RemoveNote ();
			}
			
		}	else if (Input.GetButton ("Blue")) {
			if (noteColour == "Blue") {
				FireBullet ();
				RemoveNote ();
			}
			
		}	else if (Input.GetButton ("Orange")) {
			if (noteColour == "Orange") {
				FireBullet ();
				RemoveNote ();
			}
			
		}
	}

	void FireBullet()
	{
		laserSpawn.GetComponent<BulletSpawnScript> ().Fire ();

	}

	void RemoveNote()
	{
		Destroy (noteCollider.gameObject);
	}

}
