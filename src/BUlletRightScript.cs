using UnityEngine;

public class BUlletRightScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// The spawn rotation turns local up to the right; moves 10 units per second.
		transform.Translate(Vector3.up * (Time.deltaTime *10f));

	}
}
