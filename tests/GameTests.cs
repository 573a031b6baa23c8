/*
 * xUnit checks that drive the game through Program.Play with the same words that standard input
 * would give. They then read back positions, animator states and integers, renderer and collider
 * flags, RefereeBehaviour's statics and the captured console log. Each test gets a new instance,
 * whose constructor resets RefereeBehaviour's private statics by reflection and starts a new game
 * at the alien level. Advance and MeteorLevel reach later levels by raising IsLevelOver, so scenes
 * come in the game's own order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// RefereeBehaviour keeps the game in statics, as Unity does across scene loads: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Everything written to Console, which Debug.Log and print use, lands here from NewGame on, so
	/// tests search it for game messages.
	/// </summary>
	StringWriter log = new StringWriter();

	public GameTests () {
		NewGame();
	}

	// a new game, as when the program starts: scene 0, then the alien level
	void NewGame () {
		// These private statics outlive scene loads, so they are reset here to keep an earlier
		// test's level, score or lives from carrying over.
		Field("level").SetValue(null, 1);
		Field("charactersStats").SetValue(null, null);
		Field("characters").SetValue(null, null);
		RefereeBehaviour.IsLevelOver = false;
		Console.SetOut(log);
		// Two frames: the first builds scene 0, and by the end of the second scene 1, the alien
		// level, is loaded.
		Program.Begin();
		Program.Play("2");
	}

	static FieldInfo Field (string name) {
		return typeof(RefereeBehaviour).GetField(name, BindingFlags.NonPublic | BindingFlags.Static);
	}

	static CharacterStats Stats (int player) {
		return ((List<CharacterStats>)Field("charactersStats").GetValue(null))[player];
	}

	static GameObject Find (string name) {
		return GameObject.Find(name);
	}

	static bool Shown (string name) {
		return Find(name).renderer.enabled;
	}

	static CharacterBehaviour Player (int n) {
		return Find("Player" + n).GetComponent<CharacterBehaviour>();
	}

	static void Advance (int levels) {
		for (int i = 0; i < levels; i++) {
			// Two frames per level, as in NewGame; EachLevelLoadsItsScene shows that levels 2 to 5
			// land in scenes 1, 2, 1 and 3.
			RefereeBehaviour.IsLevelOver = true;
			Program.Play("2");
		}
	}

	// the meteor level, with the spawner's first copy of that template
	GameObject MeteorLevel (string template) {
		Advance(4);
		// The first copy may be of the other template, so whole new games are played until a copy
		// named template plus "(Clone)", the name Instantiate gives, exists.
		while (Find(template + "(Clone)") == null) {
			NewGame();
			Advance(4);
		}
		return Find(template + "(Clone)");
	}

	[Fact]
	public void StartLoadsTheAlienLevel () {
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Find("Alien1"));
		Assert.Contains("LEVEL: 1", log.ToString());
	}

	[Fact]
	public void BackgroundFillsTheViewAndColoursTheSky () {
		Vector3 scale = Find("Background").transform.localScale;
		// With orthographicSize 5 and aspect 1280/720, the view is 10 units high and 10 × 16/9 =
		// 160/9 ≈ 17.78 wide; the sprite is one unit square, so the scale equals the view size.
		Assert.Equal(160.0 / 9, scale.x, 3);
		Assert.Equal(10, scale.y, 3);
		Assert.True(Camera.main.backgroundColor.r > 0);
	}

	[Fact]
	public void EachPlayerMovesAndJumpsWithItsOwnKeysUnlessKO () {
		Program.Play("Player1+Ground");
		// Player1 stands on Ground, so W gives it a force of 150 and D moves it 0.1 in one frame,
		// from -6 to -5.9; Player2 has touched nothing and gets no force from UpArrow, while
		// LeftArrow moves it from -5 to -5.1.
		Program.Play("W UpArrow D LeftArrow");
		Assert.Equal(-5.9, Find("Player1").transform.position.x, 3);
		Assert.Equal(-5.1, Find("Player2").transform.position.x, 3);
		Assert.Equal(States.FLY, Player(1).State);
		Assert.Equal(150, Find("Player1").rigidbody2D.force.y);
		Assert.Equal(0, Find("Player2").rigidbody2D.force.y);
		Assert.Equal(3, Find("Player1").GetComponent<Animator>().integers["Direction"]);
		Assert.Equal(2, Find("Player2").GetComponent<Animator>().integers["Direction"]);
		Program.Play("A");
		Assert.Equal(0, Find("Player1").GetComponent<Animator>().integers["Direction"]);

		Program.Play("1");
		// Once KO, Player1 is parked at x -1000, and five frames of D and W leave its place and
		// force unchanged.
		Program.Play("Player1+Alien1");
		Program.Play("D W 5");
		Assert.Equal(-1000, Find("Player1").transform.position.x);
		Assert.Equal(150, Find("Player1").rigidbody2D.force.y);
	}

	[Fact]
	public void ContactsLandKillAttackAndSpawnBack () {
		Program.Play("Player1+Ground");
		Assert.Equal(States.IDLE, Player(1).State);
		Program.Play("Space Player1+Player2 10");
		Assert.Contains("ATTACCO", log.ToString());
		log.GetStringBuilder().Clear();
		// Space stays held from the last frame of the previous call, so it is not newly down and
		// no attack is logged.
		Program.Play("Space 10");
		Assert.DoesNotContain("ATTACCO", log.ToString());

		Program.Play("Player1+Alien1");
		GameObject p = Find("Player1");
		Assert.Equal(States.KO, Player(1).State);
		Assert.False(p.renderer.enabled || p.collider2D.enabled);
		Assert.True(p.rigidbody2D.isKinematic);
		Assert.Equal(-1000, p.transform.position.y);
		Player(1).spawn();
		Assert.Equal(States.IDLE, Player(1).State);
		Assert.True(p.renderer.enabled && p.collider2D.enabled);
	}

	[Fact]
	public void LevelEndCountsScoreAndLives () {
		Advance(1);
		// Two frames: Player1, KO by the alien, ends with 2 lives and -400, and Player2 on the
		// platform with 3 lives and 300.
		Program.Play("Player1+Alien1 Player2+WinPlatform 2");
		Assert.Equal(-400, Stats(0).Score);
		Assert.Equal(2, Stats(0).Lives);
		Assert.Equal(300, Stats(1).Score);
		Assert.Equal(3, Stats(1).Lives);
	}

	[Fact]
	public void BothKOEndsTheLevelAndLoadsTheNext () {
		Program.Play("Player1+Alien1 Player2+Alien1 2");
		Assert.Equal(2, RefereeBehaviour.Level);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("LEVEL: 2", log.ToString());
		Assert.Equal(States.FLY, Player(1).State);
	}

	[Fact]
	public void EachLevelLoadsItsScene () {
		int[] scenes = {1, 2, 1, 3};
		foreach (int scene in scenes) {
			Advance(1);
			Assert.Equal(scene, Application.loadedLevel);
		}
		Assert.Equal(5, RefereeBehaviour.Level);
	}

	[Fact]
	public void ThePlayerWithLivesLeftWins () {
		// Two losses leave Player1 one life; the KO takes the last one, so Player2, who still has
		// lives, wins and the level stays 1.
		Stats(0).decreaseLives();
		Stats(0).decreaseLives();
		Program.Play("Player1+Alien1 Player2+WinPlatform 2");
		Assert.Contains("Win Player2", log.ToString());
		Assert.Equal(1, RefereeBehaviour.Level);
	}

	[Fact]
	public void WithBothOutOfLivesTheHigherScoreWins () {
		for (int i = 0; i < 2; i++) {
			Stats(i).decreaseLives();
			Stats(i).decreaseLives();
		}
		Program.Play("Player1+Alien1 Player2+Alien1");
		Assert.Contains("DRAW", log.ToString());
		Program.Play("5");
		// Splitting on "DRAW" gives two pieces only if it was logged once, so five more frames do
		// not repeat it.
		Assert.Equal(2, log.ToString().Split("DRAW").Length);
		Assert.Equal(-500, Stats(0).Score);
		NewGame();
		for (int i = 0; i < 2; i++) {
			Stats(i).decreaseLives();
			Stats(i).decreaseLives();
		}
		// The same case with Player1 100 points ahead ends in its win instead of a draw.
		Stats(0).updateScore(100);
		Program.Play("Player1+Alien1 Player2+Alien1");
		Assert.Contains("Win Player1", log.ToString());
	}

	[Fact]
	public void AnEggHidesWhenItsPlayerHasFewerLives () {
		Program.Play("Player1+Alien1 Player2+WinPlatform 3");
		Assert.False(Shown("Pl1_Eggs_3"));
		Assert.True(Shown("Pl1_Eggs_2") && Shown("Pl2_Eggs_3"));
	}

	[Fact]
	public void SpawnerShowsOneOfEachPairAndEndsOnThePlatform () {
		Assert.NotEqual(Shown("Alien1"), Shown("Alien2"));
		Assert.NotEqual(Shown("Ship1"), Shown("Ship2"));
		Assert.Equal(Shown("Ship1"), Shown("Alien3"));
		Assert.NotEqual(Shown("Alien4"), Shown("Alien5"));
		// Player1's contact stays in Program's contact list, so when Player2 also arrives both
		// stand on the platform and the level ends.
		Program.Play("Player1+WinPlatform 2");
		Assert.Equal(1, RefereeBehaviour.Level);
		Program.Play("Player2+WinPlatform 2");
		Assert.Equal(2, RefereeBehaviour.Level);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void WinPlatformKnowsWhoStandsOnIt () {
		Program.Play("Player2+WinPlatform");
		Assert.True(WinPlatform.p2win && !WinPlatform.p1win);
		Program.Play("Player2-WinPlatform");
		Assert.False(WinPlatform.p2win);
	}

	[Fact]
	public void AlienPatrolsThenStopsAndFiresAtAPlayerInLine () {
		string name = Shown("Alien4") ? "Alien4" : "Alien5";
		Transform alien = Find(name).transform;
		Vector3 hidden = Find(name == "Alien4" ? "Alien5" : "Alien4").transform.position;
		float y = alien.position.y;
		// Sixty frames of patrol move the shown alien less than 0.6 either way, while the hidden
		// one stays put.
		Program.Play("60");
		Assert.NotEqual(y, alien.position.y);
		Assert.InRange(alien.position.y, y - 0.6, y + 0.6);
		Assert.Equal(hidden.y, Find(name == "Alien4" ? "Alien5" : "Alien4").transform.position.y);

		Find("Player1").transform.position = alien.position;
		Program.Play("1");
		y = alien.position.y;
		// With Player1 at its height, the alien holds still for 40 frames and two bullets appear
		// 0.1 above it.
		Program.Play("40");
		Assert.Equal(y, alien.position.y);
		Assert.Equal(2, GameObject.all.FindAll(g => g.name == "Bullet(Clone)" && Math.Abs(g.transform.position.y - y - 0.1) < 0.01).Count);
		Find("Player1").transform.position = new Vector3(-6, -3.5f, 0);
		Program.Play("120");
		Assert.NotEqual(y, alien.position.y);
	}

	[Fact]
	public void BulletFliesLeftAndSplats () {
		Transform bullet = Find("Bullet").transform;
		float x = bullet.position.x;
		Program.Play("50");
		// 2.5 units in 50 frames is 0.05 per frame.
		Assert.Equal(x - 2.5, bullet.position.x, 3);
		Program.Play("Bullet+Ground");
		Assert.Equal("Splat", Find("Bullet").GetComponent<Animator>().state);
		// Find gives null once the bullet has been destroyed and dropped from GameObject.all at
		// the end of a frame.
		Program.Play("11");
		Assert.Null(Find("Bullet"));
	}

	[Fact]
	public void ShipTurnsAndAttacksEveryThirdRound () {
		string name = Shown("Ship1") ? "Ship1" : "Ship2";
		Assert.False(Find(name == "Ship1" ? "Ship2" : "Ship1").collider2D.enabled);
		GameObject ship = Find(name);
		float x = ship.transform.position.x;
		Program.Play("110");
		Assert.Equal("UfoIdle", ship.GetComponent<Animator>().state);
		Assert.False(ship.collider2D.enabled);
		Program.Play("100");
		Assert.Equal("UfoAttack", ship.GetComponent<Animator>().state);
		Assert.True(ship.collider2D.enabled);
		Assert.NotEqual(x, ship.transform.position.x);
		Assert.InRange(ship.transform.position.x, x - 2.1, x + 2.1);
	}

	[Fact]
	public void JumperShowsByTurnsAndPushesAPlayerUp () {
		Assert.False(Shown("Jumper"));
		// Single frames until the jumper first shows, at most 170; from then on it is still seen
		// after 95 more frames, hidden 10 later, still hidden after 140 and shown again after 10
		// more.
		for (int i = 0; i < 170 && !Shown("Jumper"); i++) {
			Program.Play("1");
		}
		Program.Play("Player1+Jumper");
		Assert.Equal(-2.5, Find("Player1").transform.position.y, 3);
		Program.Play("95");
		Assert.True(Shown("Jumper"));
		Program.Play("10");
		Assert.False(Shown("Jumper"));
		Program.Play("140");
		Assert.False(Shown("Jumper"));
		Program.Play("10");
		Assert.True(Shown("Jumper"));
	}

	[Fact]
	public void DodaFliesTurnsAndEndsTheLevelOnTheSecondTouch () {
		Advance(2);
		Transform doda = Find("Doda").transform;
		Vector3 start = doda.position;
		Program.Play("10");
		Assert.NotEqual(start.y, doda.position.y);
		doda.position = new Vector3(-6, 2, 0);
		Program.Play("1");
		Assert.Equal(1, Find("Doda").GetComponent<Animator>().integers["Direction"]);
		doda.position = new Vector3(5, 2, 0);
		Program.Play("1");
		Assert.Equal(0, Find("Doda").GetComponent<Animator>().integers["Direction"]);
		Program.Play("Player1+Doda 50");
		// Vector3 has no Equals of its own, so this compares the fields with exact float equality.
		Assert.Equal(new Vector3(8.2f, 2.8f, 0), doda.position);
		Program.Play("Player2+Doda 2");
		Assert.Equal(4, RefereeBehaviour.Level);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MeteorSpawnerDropsEighteenCopiesThenEndsTheLevel () {
		Advance(4);
		GameObject copy = GameObject.all.Find(g => g.name.EndsWith("(Clone)"));
		Vector3 p = copy.transform.position;
		Vector3 up = copy.transform.up;
		Assert.Equal(5, p.y);
		// Moving along -up until y falls by 10, from 5 to -5, shifts x by up.x × 10 / up.y, so the
		// copy's path reaches y -5 within 8.9 of the centre.
		Assert.InRange(p.x - up.x * 10 / up.y, -8.9, 8.9);
		Program.Play("1000");
		Assert.Equal(3, Application.loadedLevel);
		// After 1000 frames the level is still running with 17 copies present; 40 frames later
		// level 6 is loaded in scene 1.
		Assert.Equal(17, GameObject.all.FindAll(g => g.name.EndsWith("(Clone)")).Count);
		Program.Play("40");
		Assert.Equal(6, RefereeBehaviour.Level);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SparkCopiesFallUntilTheyTouchSomethingButAnEnemy () {
		GameObject spark = MeteorLevel("Spark");
		Vector3 p = spark.transform.position;
		Vector3 down = spark.transform.up * -0.2f;
		// One frame touching the Meteor template, an Enemy, still moves the copy 0.2 along -up,
		// while the Spark template stays at y 100.
		Program.Play("Spark(Clone)+Meteor");
		Assert.Equal(p.x + down.x, spark.transform.position.x, 3);
		Assert.Equal(p.y + down.y, spark.transform.position.y, 3);
		Assert.Equal(100, Find("Spark").transform.position.y);
		Program.Play("Spark(Clone)+Ground");
		Assert.Null(Find("Spark(Clone)"));
	}

	[Fact]
	public void MeteorCopiesFallThenSplashUpright () {
		GameObject meteor = MeteorLevel("Meteor");
		Vector3 p = meteor.transform.position;
		Vector3 down = meteor.transform.up * -1.4f;
		// Ten frames move it 1.4 along -up, 0.14 per frame.
		Program.Play("Meteor(Clone)+Spark 10");
		Assert.Equal(p.x + down.x, meteor.transform.position.x, 3);
		Assert.Equal(p.y + down.y, meteor.transform.position.y, 3);
		Program.Play("Meteor(Clone)+Ground");
		p = meteor.transform.position;
		Assert.Equal(Quaternion.identity, meteor.transform.rotation);
		Assert.Equal("MeteorSplash", meteor.GetComponent<Animator>().state);
		Program.Play("5");
		Assert.Equal(p, meteor.transform.position);
		Program.Play("6");
		Assert.Null(Find("Meteor(Clone)"));
	}

	[Fact]
	public void LivesStopAtZero () {
		CharacterStats stats = new CharacterStats();
		// Two losses leave it alive, and four leave Lives at 0 rather than below, with isDead
		// true.
		for (int i = 0; i < 2; i++) {
			stats.decreaseLives();
		}
		Assert.False(stats.isDead());
		stats.decreaseLives();
		stats.decreaseLives();
		Assert.Equal(0, stats.Lives);
		Assert.True(stats.isDead());
	}

	[Fact]
	public void RefereeAnswersThreeLivesBeforeAnyGame () {
		Field("charactersStats").SetValue(null, null);
		Assert.Equal(3, RefereeBehaviour.getLivesOfCharacter(1));
	}
}
