// The host's part of the engine: each level made in code as its scene would hold it, and one frame
// played for each line typed on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// A single clip shared by every load, so each level's music object gets this same instance.
	/// </summary>
	static AudioClip musicClip = new AudioClip { name = "music" };
	/// <summary>
	/// Counts the frames played; it is never reset, so it keeps counting across levels and across
	/// tests in one run.
	/// </summary>
	static int frame;

	public static void Main ()
	{
		// The title level is built before any input is read. Then one frame is played per line
		// until input ends or a frame sets Application.quit. The quit flag is checked before the
		// next line is read, so no line after the quitting frame is played.
		Load ("start");
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null)
			Frame (line);
	}

	static GameObject Make (string name, float x, float y, string tag = "Untagged")
	{
		// The GameObject constructor appends the object to GameObject.all, so objects stay in the
		// order they were made.
		GameObject made = new GameObject (name);
		made.tag = tag;
		made.transform.position = new Vector3 (x, y, 0);
		// Every object made here gets a Collider2D, so Contact always has one to pass with
		// OnTriggerEnter2D.
		made.AddComponent<Collider2D> ();
		return made;
	}

	static void Make<T> (string name, float x, float y, string tag = "Untagged") where T : Component, new()
	{
		Make (name, x, y, tag).AddComponent<T> ();
	}

	/// <summary>
	/// Builds a cube tagged "cube" at x 0 and gives its FakeGravity the direction and the named
	/// clips and sprites. The names show up in the printed output, such as "greencube plays blips",
	/// and the tests check the sprite names "air" and "ground".
	/// </summary>
	static FakeGravity Cube (string name, float y, int direction)
	{
		GameObject cube = Make (name, 0, y, "cube");
		cube.AddComponent<Rigidbody2D> ();
		cube.AddComponent<AudioSource> ();
		cube.AddComponent<SpriteRenderer> ();
		FakeGravity gravity = cube.AddComponent<FakeGravity> ();
		gravity.direction = direction;
		gravity.blips = new AudioClip { name = "blips" };
		gravity.deathsound = new AudioClip { name = "deathsound" };
		gravity.sprite1 = new Sprite { name = "air" };
		gravity.sprite2 = new Sprite { name = "ground" };
		return gravity;
	}

	// Every object not kept goes, the level's objects are made, then Awake and Start on each new one.
	public static void Load (string level)
	{
		// Only objects marked kept by DontDestroyOnLoad survive.
		GameObject.all.RemoveAll (gone => !gone.kept);
		// New objects are appended after the survivors, so everything from index first onward is
		// exactly what this load makes.
		int first = GameObject.all.Count;
		Application.loadedLevelName = level;
		// A fresh music object is made on every load, even when a kept one survives from the level
		// before.
		GameObject music = Make ("music", 0, 0);
		music.AddComponent<AudioSource> ().clip = musicClip;
		music.AddComponent<MusicSingleton> ();
		if (level == "start") {
			Make<enter> ("title", 0, 0);
			Make<text> ("text", 0, 0);
		} else if (level == "lolz3") {
			GameObject victory = Make ("victory", 0, 0);
			victory.AddComponent<AudioSource> ();
			victory.AddComponent<victorysound> ().blips = new AudioClip { name = "victory" };
		} else {
			FakeGravity green = Cube ("greencube", 1, -1), red = Cube ("redcube", 0, 1);
			green.ReverseCubeSpeed = green.ReverseCubeHSpeed = 0;
			red.RegularCubeSpeed = red.RegularCubeHSpeed = 0;
			green.Spawner = Make ("spawngreen", 0, 1).transform;
			red.Spawner = Make ("spawnred", 0, 0).transform;
			Make<Deathsound> ("death", 0, -100);
			// Last() is the death object only because Make<Deathsound> is the most recent object
			// made. Moving another Make between these two lines would change the prefab.
			green.prefab = red.prefab = GameObject.all.Last ();
			Make ("wall", -10, 0, "Wall");
			Make<Spike> ("spikes", 10, 0, "Spikes");
			Make<TeleportScript> ("teleportin", 5, 5, "TeleportIn");
			green.TeleportOut = red.TeleportOut = Make ("teleportout", 20, 5).transform;
			Make<Button> ("button1", -5, 5);
			Make<Button> ("button2", -5, -5);
			Make<DOOOOOOOOOOR> ("gate", 25, 0);
			if (level == "lolz")
				Make<Goal> ("goal", 30, 0);
			else
				Make<Goal2> ("goal2", 30, 0);
			Camera_Follow camera = Make ("camera", 0, 0).AddComponent<Camera_Follow> ();
			camera.Green = green.transform;
			camera.Red = red.transform;
			Make<DeathCounter> ("deaths", 0, 0);
			DeathReset reset = Make ("reset", 0, 0).AddComponent<DeathReset> ();
			reset.Gcube = green.gameObject;
			reset.Rcube = red.gameObject;
			reset.Spawner = red.Spawner;
			reset.Spawner2 = green.Spawner;
			Make<MovingSaw> ("saw", 15, -5);
			Make<MovingSaw2> ("saw2", 15, 5);
			Make<Sawblade> ("sawblade", 15, 0);
			Make<Pauser> ("exit", 0, 0);
		}
		// Every new object gets Awake before any of them gets Start.
		GameObject[] made = GameObject.all.Skip (first).ToArray ();
		Send (made, "Awake");
		Send (made, "Start");
	}

	/// <summary>
	/// The array is a snapshot, so handlers may add or destroy objects during the pass. Destroyed
	/// ones are skipped by the Contains check, and ones made during the pass are not reached.
	/// </summary>
	static void Send (GameObject[] objects, string method)
	{
		foreach (GameObject live in objects)
			if (GameObject.all.Contains (live))
				live.SendMessage (method);
	}

	// A frame: the typed contacts, Update, the bodies moved, OnGUI, the objects printed, then a
	// level asked for is loaded.
	public static void Frame (string line)
	{
		// Keys are rebuilt from each line, so a key not typed on a line counts as released.
		HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		// Axis values and the click last one frame only.
		Input.axes.Clear ();
		GUILayout.clicked = null;
		// Each token is tried in order: click=text, then name=number, then a KeyCode name, then a
		// contact. "Horizontalaxis=-1" parses as an axis before its '-' could be read as a
		// contact. In "greencube+redcube", at is 9, which gives "greencube", '+' and "redcube".
		foreach (string token in line.Split (' ', StringSplitOptions.RemoveEmptyEntries)) {
			string[] pair = token.Split ('=');
			int at = token.IndexOfAny (new[] { '+', '-', '>' });
			float value;
			if (pair.Length == 2 && pair [0] == "click")
				GUILayout.clicked = pair [1];
			else if (pair.Length == 2 && float.TryParse (pair [1], CultureInfo.InvariantCulture, out value))
				Input.axes [pair [0]] = value;
			else if (Enum.IsDefined (typeof(KeyCode), token))
				keys.Add (Enum.Parse<KeyCode> (token));
			else if (at < 0 || !Contact (token.Substring (0, at), token [at], token.Substring (at + 1)))
				Console.WriteLine ("unknown: " + token);
		}
		// Keys that were not held in the previous frame become this frame's presses.
		Input.Hold (keys);
		Send (GameObject.all.ToArray (), "Update");
		// Bodies move after Update by velocity times deltaTime (0.02). For example, an x velocity
		// of 20 moves an object 0.4 in one frame.
		foreach (GameObject moving in GameObject.all) {
			Rigidbody2D body = moving.GetComponent<Rigidbody2D> ();
			if (body != null)
				moving.transform.position += (Vector3)body.velocity * Time.deltaTime;
		}
		// OnGUI runs after the move, so buttons it draws see this frame's positions.
		Send (GameObject.all.ToArray (), "OnGUI");
		string shown = "frame " + ++frame + " " + Application.loadedLevelName + ":";
		foreach (GameObject live in GameObject.all) {
			// "0.##" shows at most two decimals. The three-section angle format prints "@90" or
			// "@-90" and nothing for exactly 0.
			Transform place = live.transform;
			// The angle is shown only once the object has turned.
			shown += FormattableString.Invariant ($" {live.name} {place.position.x:0.##},{place.position.y:0.##}{place.angle:@0.##;@-0.##;''}");
		}
		Console.WriteLine (shown);
		// The level switches only after the frame is printed, so that line still names the old
		// level.
		if (Application.levelAsked != null) {
			Load (Application.levelAsked);
			Application.levelAsked = null;
		}
	}

	/// <summary>
	/// Finds each object by the first name match. If either is missing it returns false, and the
	/// caller prints the token as unknown. Both sides are told of the other, so the order of the
	/// names does not matter; true is returned even if no component handles the message.
	/// </summary>
	static bool Contact (string a, char kind, string b)
	{
		GameObject first = GameObject.all.Find (live => live.name == a), second = GameObject.all.Find (live => live.name == b);
		if (first == null || second == null)
			return false;
		if (kind == '>') {
			first.SendMessage ("OnTriggerEnter2D", second.GetComponent<Collider2D> ());
			second.SendMessage ("OnTriggerEnter2D", first.GetComponent<Collider2D> ());
		} else {
			// '+' begins a collision and '-' ends one.
			string method = kind == '+' ? "OnCollisionEnter2D" : "OnCollisionExit2D";
			first.SendMessage (method, new Collision2D { gameObject = second });
			second.SendMessage (method, new Collision2D { gameObject = first });
		}
		return true;
	}
}
