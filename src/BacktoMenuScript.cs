using UnityEngine;

public class BacktoMenuScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Needs a collider on this object to fire; returns to the menu scene.
	/// </summary>
	public void OnMouseDown() {
		Application.LoadLevel("MenuScene");
	}
}
