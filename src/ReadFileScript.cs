/*
 * Plays a note chart: reads the first line of a text file, waits 20 seconds, then spawns one note
 * prefab per character at a fixed spawn point, one character every 0.244 seconds.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ReadFileScript : MonoBehaviour {
	public GameObject bullet;
	public GameObject greenNote;
	public GameObject redNote;
	public GameObject yellowNote;
	public GameObject blueNote;
	public GameObject orangeNote;
	public Transform yellowSpawn;
	
	
	// Use this for initialization
	void Start () {
		StartCoroutine (ReadNotes ());

	}

	
	IEnumerator ReadNotes ()
	{
		StreamReader file = new StreamReader("Assets/livingonaprayer.txt");
		string note = file.ReadLine ();
		file.Close ();
		yield return new WaitForSeconds(20f);
		// Digits 1 to 5 map to green, red, yellow, blue and orange; 0 and any other character
		// spawn nothing but still take a 0.244-second step, so "10" spawns green and then leaves
		// one empty beat.
		foreach (char n in note)
		{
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
	
		
		}
	}
