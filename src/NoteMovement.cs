using UnityEngine;

public class NoteMovement : MonoBehaviour {
	public int moveSpeed = -5;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// The negative default scrolls notes down 5 units per second.
		transform.Translate (Vector2.up * Time.deltaTime * moveSpeed);
	
	}
}
