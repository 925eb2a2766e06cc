/*
 * xUnit tests that play the game through Host.Frame lines and check positions, printed output and
 * static flags. The constructor sends console output to a StringWriter, clears all objects and
 * resets the game's static fields, then loads the title level. Play feeds frames, and Count, Find,
 * At and Cube read back the result. The tests name objects by the names that Host.Load gives them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps static state, so its tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Collects everything the game prints, such as "plays" lines, labels and unknown tokens.
	/// </summary>
	StringWriter output = new StringWriter ();

	// Each test starts the game afresh, from the start level.
	public GameTests ()
	{
		Console.SetOut (output);
		GameObject.all.Clear ();
		// MusicSingleton's instance field is private, so it is cleared by reflection.
		typeof (MusicSingleton).GetField ("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		DOOOOOOOOOOR.door1 = DOOOOOOOOOOR.door2 = FakeGravity.respawn = Spike.dead = Application.quit = false;
		DeathCounter.Counter = 0;
		Application.levelAsked = null;
		// Input's held keys are private. One empty frame over no objects releases any key left
		// held by an earlier test before the title loads.
		Host.Frame ("");
		Host.Load ("start");
	}

	static void Play (params string[] lines)
	{
		foreach (string line in lines)
			Host.Frame (line);
	}

	int Count (string printed)
	{
		// Splitting on the text gives one more piece than there are matches. For example, two
		// "plays blips" lines give three pieces, so 2.
		return output.ToString ().Split (printed).Length - 1;
	}

	static GameObject Find (string name)
	{
		return GameObject.all.Find (live => live.name == name);
	}

	static Vector3 At (string name)
	{
		return Find (name).transform.position;
	}

	static FakeGravity Cube (string name)
	{
		return Find (name).GetComponent<FakeGravity> ();
	}

	[Fact]
	public void ReturnOnTheTitleLoadsTheFirstLevel ()
	{
		Play ("");
		Assert.Equal ("start", Application.loadedLevelName);
		// "Return" is a KeyCode token. The level it asks for is loaded at the end of that same
		// frame.
		Play ("Return");
		Assert.Equal ("lolz", Application.loadedLevelName);
		Assert.Null (Find ("title"));
		Assert.NotNull (Find ("greencube"));
	}

	[Fact]
	public void KeysAndTheAxisSteerEachCubeAlone ()
	{
		// "foo" is neither an axis, a key nor a contact with a '+', '-' or '>'. The expected 0.4
		// is one frame at an x velocity of 20.
		Play ("Return", "L foo");
		Assert.Contains ("unknown: foo", output.ToString ());
		Assert.Equal (0.4f, At ("greencube").x, 3);
		Play ("J", "Horizontalaxis=1", "Horizontalaxis=0.5");
		Assert.Equal (0.4f, At ("greencube").x, 3);
		Play ("Horizontalaxis=-1", "D", "D", "A");
		Assert.Equal (0, At ("greencube").x, 3);
		Assert.Equal (0.4f, At ("redcube").x, 3);
	}

	[Fact]
	public void CubesArePulledApartInTheAirAndRestOnEachOther ()
	{
		Play ("Return", "");
		Assert.True (At ("greencube").y < 1 && At ("redcube").y > 0);
		Play ("greencube+redcube");
		float green = At ("greencube").y;
		Play ("", "");
		Assert.Equal (green, At ("greencube").y);
		Assert.Equal ("ground", Find ("greencube").GetComponent<SpriteRenderer> ().sprite.name);
		Play ("greencube-redcube", "");
		Assert.Equal ("air", Find ("greencube").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.True (At ("greencube").y < green);
	}

	[Fact]
	public void CubesJumpOnlyFromACubeOrAWall ()
	{
		Play ("Return", "I S");
		Assert.DoesNotContain ("plays blips", output.ToString ());
		Play ("greencube+redcube", "I", "I", "Joystick1Button0");
		Assert.Equal (0.8f, Cube ("greencube").rigidbody2D.velocity.y, 3);
		Play ("S");
		Assert.Equal (-0.4f, Cube ("redcube").rigidbody2D.velocity.y, 3);
		Play ("T", "I S");
		Assert.False (Cube ("greencube").canJump || Cube ("redcube").canJump);
		Assert.Equal (3, Count ("greencube plays blips"));
		Play ("redcube+wall", "S");
		Assert.Equal (0.6f + 0.6f - 0.4f, Cube ("redcube").rigidbody2D.velocity.y, 3);
		Play ("redcube+wall T", "S");
		Assert.Equal (4, Count ("redcube plays blips"));
	}

	[Fact]
	public void SpikesKillACubeAndCountTheDeath ()
	{
		Play ("Return", "L", "greencube+spikes");
		Assert.Equal (0.4f, At ("death(Clone)").x, 3);
		Assert.Equal (0, At ("greencube").x);
		Assert.Equal (1, At ("greencube").y, 1);
		Assert.Equal (1, DeathCounter.Counter);
		Assert.Contains ("greencube plays deathsound", output.ToString ());
		Assert.Contains ("Deaths: 1", output.ToString ());
	}

	[Fact]
	public void DeathOnSpikesSendsBothCubesToTheirSpawners ()
	{
		Play ("Return", "D", "greencube+spikes");
		Assert.Equal (0, At ("redcube").x);
		Assert.Equal (0, At ("redcube").y, 1);
		Assert.False (Spike.dead);
		// Green's Update runs first, yet red is still stopped before its one push of the frame.
		Assert.Equal (0.6f, Cube ("redcube").rigidbody2D.velocity.y, 3);
	}

	[Fact]
	public void TeleportAndCameraFollowTheCubes ()
	{
		Play ("Return", "redcube+teleportin");
		Assert.Equal (20, At ("redcube").x);
		Assert.Equal (5, At ("redcube").y, 0);
		Play ("");
		// The expected 10 and 3 lie halfway between red at 20,5 and green near 0,1.
		Assert.Equal (10, At ("camera").x);
		Assert.Equal (3, At ("camera").y, 0);
		Assert.Equal (-10, At ("camera").z);
	}

	[Fact]
	public void TheGateOpensOnlyWhenBothButtonsArePressed ()
	{
		// The '>' contacts send OnTriggerEnter2D to both objects. The gate stays until red also
		// touches a button.
		Play ("Return", "greencube>button1", "greencube>button2");
		Assert.NotNull (Find ("gate"));
		Play ("redcube>button2");
		Assert.Null (Find ("gate"));
	}

	[Fact]
	public void GoalsLeadToTheVictory ()
	{
		Play ("Return", "goal>greencube");
		Assert.Equal ("lolz2", Application.loadedLevelName);
		Play ("redcube>goal2");
		Assert.Equal ("lolz3", Application.loadedLevelName);
		Assert.Contains ("victory plays victory", output.ToString ());
	}

	[Fact]
	public void SawsTurnBackOnTimeAndTheBladeSpins ()
	{
		Play ("Return");
		MovingSaw saw = Find ("saw").GetComponent<MovingSaw> ();
		MovingSaw2 saw2 = Find ("saw2").GetComponent<MovingSaw2> ();
		// After 1499 frames past the load, the -14990 expected angle is -10 per frame.
		Play (Enumerable.Repeat ("", 1499).ToArray ());
		Assert.True (saw.moveRight && saw2.moveUp);
		Assert.Equal (-14990, Find ("sawblade").transform.angle, 0);
		Play ("");
		Assert.True (saw.moveLeft && !saw.moveRight && saw2.moveDown && !saw2.moveUp);
		Play (Enumerable.Repeat ("", 74).ToArray ());
		Assert.True (saw.moveLeft && saw2.moveDown);
		Play ("", "");
		Assert.True (saw.moveRight && !saw.moveLeft && saw2.moveUp && !saw2.moveDown);
	}

	[Fact]
	public void MusicPlaysOnceAcrossLevelsUntilAnotherClipTakesOver ()
	{
		GameObject music = Find ("music");
		Play ("Return", "goal>greencube");
		// Single throws unless exactly one object is named music.
		Assert.Same (music, GameObject.all.Single (live => live.name == "music"));
		Assert.Equal (1, Count ("plays music"));
		GameObject other = new GameObject ("other");
		other.AddComponent<AudioSource> ().clip = new AudioClip { name = "song" };
		other.AddComponent<MusicSingleton> ();
		// Objects made outside Host.Load get no Awake, so it is sent here by hand.
		other.SendMessage ("Awake");
		Assert.Null (GameObject.all.Find (live => live == other));
		Assert.Equal ("song", music.GetComponent<AudioSource> ().clip.name);
		Assert.Contains ("music plays song", output.ToString ());
	}

	[Fact]
	public void ExitStopsTheGame ()
	{
		// Main reads these lines itself. The Exit click sets quit, so the goal line is never
		// played and the level stays "lolz".
		Console.SetIn (new StringReader ("Return\nclick=Exit\ngoal>greencube\n"));
		Host.Main ();
		Assert.True (Application.quit);
		Assert.Equal ("lolz", Application.loadedLevelName);
	}
}
