using UnityEngine;

public class BulletDownScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Two moves each frame: local backward, then world down, 10 units per second each.
		transform.Translate(-Vector3.forward * (Time.deltaTime *10f));
		transform.Translate(-Vector3.up * (Time.deltaTime *10f), Space.World);
	
	}
}
