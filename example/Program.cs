/*
 * Runs the game as text: Main reads standard input line by line, and Play turns each line into
 * held keys, contacts between named objects and a frame count, runs those frames through
 * Application.Frame and returns a one-line summary of what is visible. Begin registers the four
 * scene builders by index and only asks for scene 0, which is built when the first frame runs.
 * Objects are created in the order the builders call Thing and Level, and that is the order in
 * which their behaviours get Start and Update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The host: builds the scenes, feeds keys and contacts from standard input and runs the frames.
public class Program {
	/// <summary>
	/// Pairs in contact, kept across calls and scene loads until an "A-B" word or the loss of
	/// either object; a pair matches only in the order written, so "B-A" does not end "A+B".
	/// </summary>
	static List<GameObject[]> contacts = new List<GameObject[]>();

	public static void Main () {
		Begin();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine(Play(line));
		}
	}

	public static void Begin () {
		Application.scenes = new Action[] {Start, Ufo, Plane, Meteor};
		Application.LoadLevel(0);
	}

	// keys held, contacts ("A+B" begins, "A-B" ends) and a number of frames
	public static string Play (string line) {
		List<KeyCode> keys = new List<KeyCode>();
		List<GameObject[]> touched = new List<GameObject[]>();
		int frames = 1;
		foreach (string word in line.Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries)) {
			// A word with + or - gives two names; any other word is a frame count if it parses as
			// an integer, else a key name, and Enum.Parse throws on an unknown one. If several
			// counts appear, the last one wins.
			string[] pair = word.Split('+', '-');
			int n;
			if (pair.Length == 2) {
				GameObject[] c = {GameObject.Find(pair[0]), GameObject.Find(pair[1])};
				if (word.Contains("+")) {
					touched.Add(c);
				} else {
					// An ending contact is dropped and OnCollisionExit2D is sent at once, before
					// any frame of this call runs.
					contacts.RemoveAll(t => t[0] == c[0] && t[1] == c[1]);
					Send(c, "OnCollisionExit2D");
				}
			} else if (int.TryParse(word, out n)) {
				frames = n;
			} else {
				keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), word));
			}
		}
		// Example "Player1+Ground W 3": frame 1 sends OnCollisionEnter2D to both and runs with W
		// newly down; frames 2 and 3 send OnCollisionStay2D, and W is held but no longer down. A
		// pair that is not solid on both sides gets no Enter message but is still stored.
		for (int i = 0; i < frames; i++) {
			// Objects destroyed in an earlier frame have left GameObject.all, so their pairs are
			// pruned before any Stay is sent.
			contacts.RemoveAll(c => !GameObject.all.Contains(c[0]) || !GameObject.all.Contains(c[1]));
			foreach (GameObject[] c in contacts) {
				if (Solid(c[0]) && Solid(c[1])) Send(c, "OnCollisionStay2D");
			}
			foreach (GameObject[] c in touched) {
				if (Solid(c[0]) && Solid(c[1])) Send(c, "OnCollisionEnter2D");
			}
			contacts.AddRange(touched);
			touched.Clear();
			Application.Frame(keys.ToArray());
		}
		return Show();
	}

	static bool Solid (GameObject g) {
		return g != null && g.collider2D != null && g.collider2D.enabled;
	}

	static void Send (GameObject[] c, string message) {
		if (c[0] == null || c[1] == null) return;
		c[0].SendMessage(message, new Collision2D { gameObject = c[1] });
		c[1].SendMessage(message, new Collision2D { gameObject = c[0] });
	}

	static string Show () {
		string s = "[level " + RefereeBehaviour.Level + ", scene " + Application.loadedLevel;
		Camera camera = Camera.main;
		if (camera != null) {
			Color sky = camera.backgroundColor;
			s += string.Format(", sky {0:0.00} {1:0.00} {2:0.00}", sky.r, sky.g, sky.b);
		}
		foreach (GameObject g in GameObject.all) {
			if (g.renderer == null || !g.renderer.enabled) continue;
			Vector3 p = g.transform.position;
			s += string.Format(" | {0} {1:0.00},{2:0.00}", g.name, p.x, p.y);
			Animator animator = g.GetComponent<Animator>();
			s += animator.state == "" ? "" : " " + animator.state;
			foreach (KeyValuePair<string, int> i in animator.integers) {
				s += " " + i.Key + "=" + i.Value;
			}
		}
		return s + "]";
	}

	static GameObject Thing (string name, string tag, float x, float y) {
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = new Vector3(x, y, 0);
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<Collider2D>();
		g.AddComponent<Animator>();
		return g;
	}

	static void Start () {
		new GameObject("Start").AddComponent<StartBehaviour>();
	}

	// what every level scene holds
	static void Level () {
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		Thing("Background", "Untagged", 0, 0).AddComponent<Background>();
		Thing("Ground", "Ground", 0, -4.5f);
		new GameObject("Referee").AddComponent<RefereeBehaviour>();
		for (int i = 1; i <= 2; i++) {
			GameObject player = Thing("Player" + i, "Player", i - 7, -3.5f);
			player.AddComponent<Rigidbody2D>();
			player.AddComponent<CharacterBehaviour>();
			for (int egg = 1; egg <= 3; egg++) {
				Thing("Pl" + i + "_Eggs_" + egg, "Untagged", (i == 1 ? -9 : 6) + egg * 0.6f, 4.5f).AddComponent<EggBehaviour>();
			}
		}
	}

	// the spawner ends the level each frame the players stand on the platform: it goes before the Referee
	static void Ufo () {
		new GameObject("Spawner").AddComponent<SpawnerBehaviour>();
		Level();
		for (int i = 1; i <= 5; i++) {
			Thing("Alien" + i, "Enemy", 6, i * 1.5f - 5).AddComponent<EnemyBehaviour>();
		}
		Thing("Ship1", "Enemy", 2, 3.5f).AddComponent<EnemyBehaviour2>();
		Thing("Ship2", "Enemy", 2, 2).AddComponent<EnemyBehaviour2>();
		Thing("Bullet", "Enemy", 100, 100).AddComponent<BulletBehaviour>();
		Thing("WinPlatform", "Untagged", 7.5f, 3).AddComponent<WinPlatform>();
		Thing("Jumper", "Untagged", -2, -4).AddComponent<JumperBehaviour>();
	}

	static void Plane () {
		Level();
		Thing("Doda", "Untagged", 0, 2).AddComponent<DodaBehaviour>();
	}

	static void Meteor () {
		Level();
		// Unlike in Ufo, this spawner is made after Level, so it runs after the Referee each
		// frame.
		new GameObject("Spawner").AddComponent<spawnerBehaviour>();
		Thing("Meteor", "Enemy", 100, 100).AddComponent<Meteor2Behaviour>();
		Thing("Spark", "Enemy", 100, 100).AddComponent<MeteorBehaviour>();
	}
}
