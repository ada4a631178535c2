/*
 * Spawns one projectile per Fire call, called from HitNoteScript when a strummed note matches,
 * with the prefab, offset and rotation picked from whichever arrow key is held.
 */
using UnityEngine;

public class BulletSpawnScript : MonoBehaviour {
	public GameObject Bullet;
	public GameObject BulletD;
	public GameObject BulletR;
	public GameObject BulletL;
	public GameObject Player;
	float posX;
	float posY;

	// Use this for initialization
	void Start () {
		
	}
	
	public void Fire () {

		// Keys are tested in the order Down, Left, Right, so holding several picks the first; with
		// none of them held, Up included, the default upward bullet spawns.
		if (Input.GetKey(KeyCode.DownArrow)){
			posX = Player.transform.position.x;				
			posY = Player.transform.position.y - 2f;


			// The spawn point sits 2 units from the player on the chosen side; for example, a
			// player at (3, 1) with Down held gives (3, -1).
			Vector2 spawnPosition = new Vector2 (posX, posY);
			Instantiate(BulletD, spawnPosition, Quaternion.Euler (180, 0, 0));


		}
		else if (Input.GetKey(KeyCode.LeftArrow)){
			posX = Player.transform.position.x - 2f;				
			posY = Player.transform.position.y;


			Vector2 spawnPosition = new Vector2 (posX, posY);
			Instantiate(BulletL, spawnPosition, Quaternion.Euler (0, 0, 90));


		}
		else if (Input.GetKey(KeyCode.RightArrow)){
			posX = Player.transform.position.x + 2f;				
			posY = Player.transform.position.y;


			Vector2 spawnPosition = new Vector2 (posX, posY);
			Instantiate(BulletR, spawnPosition, Quaternion.Euler (0, 0, 270));


		}
		else{
			posX = Player.transform.position.x;
			posY = Player.transform.position.y + 2f;


			Vector2 spawnPosition = new Vector2 (posX, posY);
			Instantiate(Bullet, spawnPosition, Quaternion.identity);

		}




			
	}
}
