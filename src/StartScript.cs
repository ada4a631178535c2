using UnityEngine;

public class StartScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void LoadLevel() {
		// The scene named "Level" must be in the build settings to load.
		Application.LoadLevel ("Level");

	}
}
