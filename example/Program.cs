// The start: does the Unity editor's part (builds the scenes that the scripts load and wires their
// fields as the editor would) and plays frames from standard input. README.md tells the input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register ();
Application.Load ("MenuScene");
string line;
while (!Application.quit && (line = Console.ReadLine ()) != null) {
	string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	if (words[0] == "click") {
		Scenes.Click (words[1]);
	} else {
		Input.held = new HashSet<string> (words.Skip (1));
		for (int frames = int.Parse (words[0]); frames > 0 && !Application.quit; frames--) Application.Frame ();
	}
	Console.WriteLine (Scenes.Status ());
}
Console.WriteLine (Application.quit ? "QuitGame called: the player stops." : "End of input.");

public static class Scenes {
	// The menu's buttons, and what each one's click calls, as Unity's UI Button would.
	static Dictionary<GameObject, Action> buttons = new Dictionary<GameObject, Action> ();

	public static void Register () {
		Application.scenes["MenuScene"] = BuildMenuScene;
		Application.scenes["Level"] = BuildLevel;
		Application.scenes["GameOverScene"] = () => new GameObject ("BackToMenu").AddComponent<BacktoMenuScript> ();
	}

	/// <summary>
	/// Clicks the button of that name, or sends OnMouseDown to the object of that name, then runs
	/// the frame in which the click is handled.
	/// </summary>
	public static void Click (string name) {
		GameObject target = GameObject.Find (name);
		if (target != null && buttons.TryGetValue (target, out Action onClick)) onClick ();
		else target?.SendMessage ("OnMouseDown");
		Application.Frame ();
	}

	/// <summary>
	/// Stands in for the renderer: the scene's name, each Text's value, each object's position.
	/// </summary>
	public static string Status () => Application.loadedLevelName + " |" +
		string.Concat (GameObject.scene.Select (o => o.GetComponent<Text> ()).Where (t => t != null).Select (t => $" {t.gameObject.name}={t.text}")) + " |" +
		string.Concat (GameObject.scene.Select (o => FormattableString.Invariant ($" {o.name}({o.transform.position.x:0.##},{o.transform.position.y:0.##})")));

	static void BuildMenuScene () {
		GameObject cam = new GameObject ("MainCamera");
		GameObject mainMenu = new GameObject ("MainMenu");
		GameObject howToPlay = new GameObject ("HowToPlay");
		howToPlay.transform.position = new Vector3 (30, 0, 0);
		GameObject menu = new GameObject ("Menu");
		HowtoPlayScript howtoPlayScript = menu.AddComponent<HowtoPlayScript> ();
		howtoPlayScript.cam = cam;
		howtoPlayScript.MainMenu = mainMenu;
		howtoPlayScript.HowToPlay = howToPlay;
		buttons.Clear ();
		buttons[new GameObject ("StartButton")] = menu.AddComponent<StartScript> ().LoadLevel;
		buttons[new GameObject ("HowToPlayButton")] = howtoPlayScript.LoadLevelNow;
		buttons[new GameObject ("BackButton")] = howtoPlayScript.MenuScreen;
		buttons[new GameObject ("QuitButton")] = menu.AddComponent<QuitScript> ().QuitGame;
	}

	static GameObject Prefab<T> (string name, string tag) where T : Component, new() {
		GameObject prefab = new GameObject (name, false) { tag = tag };
		prefab.AddComponent<Collider2D> ();
		prefab.AddComponent<T> ();
		return prefab;
	}

	static void BuildLevel () {
		GameObject player = new GameObject ("Player");
		player.AddComponent<Collider2D> ();
		PlayerMovement playerMovement = player.AddComponent<PlayerMovement> ();
		playerMovement.ScoreText = new GameObject ("ScoreText").AddComponent<Text> ();
		playerMovement.HealthText = new GameObject ("HealthText").AddComponent<Text> ();
		playerMovement.EnemySpawner = new GameObject ("EnemySpawner").AddComponent<SpawnScript> ();
		playerMovement.EnemySpawner.WaveText = new GameObject ("WaveText").AddComponent<Text> ();
		playerMovement.EnemySpawner.maxNumberOfEnemies = 3;
		playerMovement.EnemySpawner.enemy = Prefab<EnemyMovementScript> ("Enemy", "Enemy");
		GameObject camera = new GameObject ("Camera");
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.AddComponent<CameraScript> ();

		BulletSpawnScript laserSpawn = new GameObject ("LaserSpawn").AddComponent<BulletSpawnScript> ();
		laserSpawn.Player = player;
		laserSpawn.Bullet = Prefab<BulletScript> ("Bullet", "Bullet");
		laserSpawn.BulletD = Prefab<BulletDownScript> ("BulletD", "Bullet");
		laserSpawn.BulletL = Prefab<BulletLeftScript> ("BulletL", "Bullet");
		laserSpawn.BulletR = Prefab<BUlletRightScript> ("BulletR", "Bullet");

		// The note lane lies far off the play field; a small zone lets one note in at a time.
		GameObject hitZone = new GameObject ("HitZone");
		hitZone.transform.position = new Vector3 (100, 0, 0);
		hitZone.AddComponent<Collider2D> ().radius = 0.1f;
		hitZone.AddComponent<HitNoteScript> ().laserSpawn = laserSpawn.gameObject;
		GameObject yellowSpawn = new GameObject ("YellowSpawn");
		yellowSpawn.transform.position = new Vector3 (100, 10, 0);
		ReadFileScript2 noteReader = new GameObject ("NoteReader").AddComponent<ReadFileScript2> ();
		noteReader.yellowSpawn = yellowSpawn.transform;
		noteReader.greenNote = Prefab<NoteMovement> ("GreenNote", "Green");
		noteReader.redNote = Prefab<NoteMovement> ("RedNote", "Red");
		noteReader.yellowNote = Prefab<NoteMovement> ("YellowNote", "Yellow");
		noteReader.blueNote = Prefab<NoteMovement> ("BlueNote", "Blue");
		noteReader.orangeNote = Prefab<NoteMovement> ("OrangeNote", "Orange");
	}
}
