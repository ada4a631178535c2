/*
 * Drives the game through the stub engine: each test loads its scene afresh, runs frames with a
 * set of held input names, then checks names, rounded positions, Text values or the loaded scene.
 * Run holds the same names for every frame it runs, so a press lasting one frame needs its own Run
 * call. Engine state is static, so tests run one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's state is static.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests {
	static void Load (string scene) {
		Scenes.Register ();
		Application.Load (scene);
	}

	static void Run (int frames, params string[] held) {
		Input.held = new HashSet<string> (held);
		for (; frames > 0; frames--) Application.Frame ();
	}

	static GameObject[] Named (string name) => GameObject.scene.Where (o => o.name == name).ToArray ();

	/// <summary>
	/// Rounding to two places lets sums of float steps equal the whole or half numbers the tests
	/// expect.
	/// </summary>
	static (double, double) At (GameObject o) => (System.Math.Round (o.transform.position.x, 2), System.Math.Round (o.transform.position.y, 2));

	static string TextOf (string name) => GameObject.Find (name).GetComponent<UnityEngine.UI.Text> ().text;

	static void Shoot (GameObject target) {
		Object.Instantiate (GameObject.Find ("LaserSpawn").GetComponent<BulletSpawnScript> ().Bullet, target.transform.position, Quaternion.identity);
		// The extra frame's trigger pass sees the bullet overlapping the target.
		Run (1);
	}

	// Opening a file alone fails while a reader still holds it.
	static void ChartIsClosed (string path) => new System.IO.FileStream (path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None).Dispose ();

	[Fact]
	public void StartButtonLoadsLevel () {
		Load ("MenuScene");
		Scenes.Click ("StartButton");
		Assert.Equal ("Level", Application.loadedLevelName);
	}

	[Fact]
	public void HowToPlaySlidesTheCameraToThePanelAndBack () {
		Load ("MenuScene");
		GameObject cam = GameObject.Find ("MainCamera");
		// A click calls its handler before its frame runs, so this frame first lets Start run on
		// the menu's scripts.
		Run (1);
		Scenes.Click ("HowToPlayButton");
		// The click's frame moves the camera 3 of the 30 units to the panel; ten more frames must
		// land on it exactly, and going back mirrors this from 30.
		Assert.Equal ((3, 0), At (cam));
		Run (10);
		Assert.Equal (At (GameObject.Find ("HowToPlay")), At (cam));
		Scenes.Click ("BackButton");
		Assert.Equal ((27, 0), At (cam));
		Run (10);
		Assert.Equal ((0, 0), At (cam));
	}

	[Fact]
	public void QuitButtonStopsThePlayer () {
		Load ("MenuScene");
		Application.quit = false;
		Scenes.Click ("QuitButton");
		Assert.True (Application.quit);
	}

	[Fact]
	public void GameOverClickReturnsToMenu () {
		Load ("GameOverScene");
		Scenes.Click ("BackToMenu");
		Assert.Equal ("MenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void ChartSpawnsNotesAfterTwentySeconds () {
		Load ("Level");
		ReadFileScript2 levelReader = GameObject.Find ("NoteReader").GetComponent<ReadFileScript2> ();
		// Taken out of the scene so only the ReadFileScript built here reads the chart. Its public
		// fields are copied by name, so ReadFileScript2 needs a field of each name, or GetField
		// gives null and the copy throws.
		GameObject.scene.Remove (levelReader.gameObject);
		ReadFileScript reader = new GameObject ("Reader").AddComponent<ReadFileScript> ();
		foreach (var field in typeof (ReadFileScript).GetFields ())
			field.SetValue (reader, typeof (ReadFileScript2).GetField (field.Name).GetValue (levelReader));
		// 1200 frames are twenty seconds at the stub's fixed 1/60 step.
		Run (1200);
		ChartIsClosed ("Assets/livingonaprayer.txt");
		Assert.Empty (Named ("GreenNote(Clone)"));
		Run (1);
		Assert.Equal ((100, 10), At (Named ("GreenNote(Clone)").Single ()));
		// The chart goes on 0 (a rest), then 2: one red note two steps later.
		Run (30);
		// Thirty frames moved the green note 2.5 units down, a twelfth of a unit each frame.
		Assert.Equal ((100, 7.5), At (Named ("GreenNote(Clone)").Single ()));
		Assert.Equal ((100, 10), At (Named ("RedNote(Clone)").Single ()));
	}

	[Fact]
	public void QSwapsChartsAtTheSameStep () {
		Load ("Level");
		Run (1201);
		ChartIsClosed ("Assets/livingonaprayer.txt");
		ChartIsClosed ("Assets/livingonaprayereasy.txt");
		// Q is let go for the 29 frames after each press, since GetKeyDown sees a name only in the
		// frame it joins the held set.
		Run (1, "Q");
		Run (29);
		// The easy chart rests at step 2, where the other has a red note.
		Assert.Single (GameObject.scene, o => o.name.EndsWith ("Note(Clone)"));
		Run (1, "Q");
		Run (29);
		Assert.Equal (new[] { "GreenNote(Clone)", "YellowNote(Clone)" }, GameObject.scene.Select (o => o.name).Where (n => n.EndsWith ("Note(Clone)")));
	}

	[Fact]
	public void StrumWithTheNotesFretFiresWhileTheNoteIsInTheZone () {
		Load ("Level");
		// Falling a twelfth of a unit a frame from y 10, the green note comes within 0.6 of the
		// zone, the sum of the two radii, after about 113 frames.
		Run (1314);
		Run (1, "Strum", "Green");
		Assert.Empty (Named ("GreenNote(Clone)"));
		Assert.Single (Named ("Bullet(Clone)"));
		// The red note is in the zone 30 frames later; a green fret fires nothing.
		Run (29);
		Run (1, "Strum", "Green");
		Assert.Single (Named ("RedNote(Clone)"));
		Run (14);
		Assert.Empty (Named ("RedNote(Clone)"));
		Run (1, "Strum", "Red");
		Assert.Single (Named ("Bullet(Clone)"));
	}

	[Theory]
	[InlineData ("DownArrow", "BulletD(Clone)", 0, -1)]
	[InlineData ("LeftArrow", "BulletL(Clone)", -1, 0)]
	[InlineData ("RightArrow", "BulletR(Clone)", 1, 0)]
	[InlineData ("", "Bullet(Clone)", 0, 1)]
	public void BulletStartsOnTheArrowsSideAndMovesThatWay (string arrow, string bullet, int x, int y) {
		Load ("Level");
		Input.held = new HashSet<string> { arrow };
		GameObject.Find ("LaserSpawn").GetComponent<BulletSpawnScript> ().Fire ();
		Assert.Equal ((2 * x, 2 * y), At (Named (bullet).Single ()));
		// Six frames are a tenth of a second, so the one unit moved means ten units a second.
		Run (6, arrow);
		Assert.Equal ((3 * x, 3 * y), At (Named (bullet).Single ()));
	}

	[Fact]
	public void PlayerMovesAndShowsScoreAndHealth () {
		Load ("Level");
		// Sixty frames are one second, so (10, 10) is what the player covers per second on each
		// axis.
		Run (60, "D", "W");
		Assert.Equal ((10, 10), At (GameObject.Find ("Player")));
		Assert.Equal (("0", "3"), (TextOf ("ScoreText"), TextOf ("HealthText")));
	}

	[Fact]
	public void WaveFillsAndTheNextHoldsOneMore () {
		Load ("Level");
		GameObject.Find ("Player").transform.position = new Vector3 (0, -500, 0);
		// 1380 frames are 23 seconds; two frames later the first wave holds three enemies, the
		// maxNumberOfEnemies set when the level is built.
		Run (1380);
		Assert.Empty (Named ("Enemy(Clone)"));
		Run (2);
		Assert.Equal (3, Named ("Enemy(Clone)").Length);
		Assert.Equal ("1", TextOf ("WaveText"));
		foreach (GameObject enemy in Named ("Enemy(Clone)"))
			if (GameObject.scene.Contains (enemy)) Shoot (enemy);
		// The spawner looks again once its frame counter has run to 60.
		Run (60);
		Assert.Equal (4, Named ("Enemy(Clone)").Length);
		Assert.Equal ("2", TextOf ("WaveText"));
	}

	[Fact]
	public void EnemyWaitsThenClosesInAndABulletRemovesItForTenPoints () {
		Load ("Level");
		GameObject enemy = Object.Instantiate (GameObject.Find ("EnemySpawner").GetComponent<SpawnScript> ().enemy, new Vector3 (5, 5, 0), Quaternion.identity);
		Run (30);
		Assert.Equal ((5, 5), At (enemy));
		Run (1);
		Assert.True (enemy.transform.position.x < 5 && enemy.transform.position.y < 5);
		Shoot (enemy);
		Run (1);
		Assert.Empty (Named ("Enemy(Clone)").Concat (Named ("Bullet(Clone)")));
		Assert.Equal ("10", TextOf ("ScoreText"));
	}

	[Fact]
	public void ThirdEnemyTouchLoadsGameOver () {
		Load ("Level");
		PlayerMovement player = GameObject.Find ("Player").GetComponent<PlayerMovement> ();
		for (int hit = 1; hit <= 3; hit++) {
			Assert.Equal ("Level", Application.loadedLevelName);
			Object.Instantiate (player.EnemySpawner.enemy, player.transform.position, Quaternion.identity);
			// The overlap is found in this frame's trigger pass; after the third, the LoadLevel
			// waits until the end of the same frame.
			Run (1);
			Assert.Equal (3 - hit, player.Health);
			Assert.Empty (Named ("Enemy(Clone)"));
		}
		Assert.Equal ("GameOverScene", Application.loadedLevelName);
	}

	[Fact]
	public void CameraKeepsItsOffsetFromThePlayer () {
		Load ("Level");
		GameObject.Find ("Player").transform.position = new Vector3 (2, 1, 0);
		Run (30, "D");
		Vector3 offset = GameObject.Find ("Camera").transform.position - GameObject.Find ("Player").transform.position;
		// The camera starts at (0, 0, -10) and the player here at (2, 1, 0), so the offset to keep
		// is (-2, -1, -10).
		Assert.Equal ((-2, -1, -10), (offset.x, offset.y, offset.z));
	}
}
