/*
 * Slides the camera between the main-menu and how-to-play anchors; LoadLevelNow and MenuScreen
 * flip MoveCamera, and Update moves the camera up to 3 units per frame toward the chosen anchor.
 */
using UnityEngine;

public class HowtoPlayScript : MonoBehaviour {
	

	
	// Use this for initialization
	public GameObject cam;
	public GameObject HowToPlay;
	public GameObject MainMenu;
	public bool MoveCamera;

	public void Start () {
		MoveCamera = false;




}


	// Update is called once per frame
	
	public void Update ()
	   {
		
		if (MoveCamera){
		cam.transform.position = Vector3.MoveTowards (cam.transform.position, HowToPlay.transform.position , 3f);
		} else {
			cam.transform.position = Vector3.MoveTowards (cam.transform.position, MainMenu.transform.position , 3f);
			
		}	
		
	
}

	public void LoadLevelNow () 
	{
	MoveCamera = true;
}

	public void MenuScreen () 
	{
		MoveCamera = false;
	}
}
