using UnityEngine;

public class QuitScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void QuitGame() {
		// Has no effect in the editor, only in a built player.
		Application.Quit ();
	}
}
