using UnityEngine;

public class CameraScript : MonoBehaviour {
	public GameObject Player;

	private Vector3 offset;
	// Use this for initialization
	void Start () {
		Player = GameObject.Find ("Player");
		// The offset is taken once, so the camera keeps its starting distance from the player.
		offset = transform.position - Player.transform.position; 
	}
	
	// Update is called once per frame
	void Update () {

		transform.position = Player.transform.position + offset;
	}
}
