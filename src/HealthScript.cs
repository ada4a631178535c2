using UnityEngine;

/// <summary>
/// Has no behaviour; the player's health is kept in PlayerMovement.Health.
/// </summary>
public class HealthScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
