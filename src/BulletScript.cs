using UnityEngine;

public class BulletScript : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
		// Local forward, then world up, each at 10 units per second.
		transform.Translate(Vector3.forward * (Time.deltaTime *10f));
		transform.Translate(Vector3.up * (Time.deltaTime *10f), Space.World);

	}


	void OnTriggerEnter2D(Collider2D collider) {
		
		Destroy (gameObject);


}
}
