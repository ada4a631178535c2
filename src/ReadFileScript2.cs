/*
 * Plays a note chart in the same way as ReadFileScript but loads two charts, and Q swaps them
 * mid-song; the coroutine reads the note field anew at each step, so after a swap spawning carries
 * on at the same index in the other chart.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ReadFileScript2 : MonoBehaviour {
	public GameObject bullet;
	public GameObject greenNote;
	public GameObject redNote;
	public GameObject yellowNote;
	public GameObject blueNote;
	public GameObject orangeNote;
	public Transform yellowSpawn;
	StreamReader file;
	StreamReader file2;
	string note;
	string note2;
	string tempnotes;
	
	
	// Use this for initialization
	void Start () {
		StartCoroutine (ReadNotes ());
		
	}
	
	
	IEnumerator ReadNotes ()
	{
		file = new StreamReader("Assets/livingonaprayer.txt");
		file2 = new StreamReader ("Assets/livingonaprayereasy.txt");
		note = file.ReadLine ();
		note2 = file2.ReadLine ();
		file.Close ();
		file2.Close ();
		yield return new WaitForSeconds(20f);
		// The bound is checked against the current note at every step, so a swap to a shorter
		// chart ends the song once i reaches its length; for example, at i = 50 a 40-character
		// chart stops the loop.
		for (int i = 0; i < note.Length; i++)
		{
			char n = note[i];
			if(n == '1')
			{
				Instantiate (greenNote, yellowSpawn.position, Quaternion.identity);
			}
			
			if (n == '2')
			{
				Instantiate (redNote , yellowSpawn.position , Quaternion.identity);
			}
			
			if (n == '3')
			{
				Instantiate (yellowNote , yellowSpawn.position , Quaternion.identity);
			}
			
			if(n == '4')
			{
				Instantiate (blueNote , yellowSpawn.position , Quaternion.identity);
			}
			
			if (n == '5')
			{
				Instantiate (orangeNote , yellowSpawn.position , Quaternion.identity);
			}
			if(n == '0')
			{
				Debug.Log("Nothing");
			}
			
			yield return new WaitForSeconds(0.244f);
		}
		
	}
	// Update is called once per frame
	void Update ()
	 {
		if (Input.GetKeyDown (KeyCode.Q)) {
			StartCoroutine(SwitchDifficulty());
		}
		}

	/// <summary>
	/// Swaps the charts through tempnotes, so pressing Q again swaps them back.
	/// </summary>
	IEnumerator SwitchDifficulty()
	{
		Debug.Log ("its going through");
		tempnotes = note;
		note = note2;
		note2 = tempnotes;
		yield return new WaitForSeconds(0f);
	}
}
