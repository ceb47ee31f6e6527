/*
 * Track tests for what the dispensers place and what the Player collects or hits. Spawn copies a
 * Scenes.Pickup prefab, whose before and after names are child looks, to a given z. Spawned looks
 * for a named clone and destroys it, so later checks see only new copies. Collect is shared by the
 * shield and flame tests. Obstacle tests use Box to place trigger rocks. Payments below work out
 * to 100 times the streak held before collection, which then rises by one. Each level-up adds 2000
 * to _scoreToLevel.
 */
using UnityEngine;
using Xunit;

public class TrackTests : SceneTest
{
	// A copy of the pickup prefab, placed as a dispenser places it.
	static T Spawn<T> (string name, string before, string after, float z) where T : Component
	{
		// The copy goes at (0, 0, z) with no rotation.
		return (T) Object.Instantiate (Scenes.Pickup<T> (name, before, after), new Vector3 (0, 0, z), Quaternion.identity);
	}

	// Whether a copy of the prefab stands in the scene; it is cleared away to see the next one.
	static bool Spawned (string name)
	{
		GameObject copy = GameObject.Find (name + "(Clone)");
		Object.Destroy (copy);
		// Unity's conversion of an Object to bool makes the result false when no clone was found.
		return copy;
	}

	[Fact]
	public void SpawnTheTrack ()
	{
		Scenes.Player ()._flySpeed = 60;
		Dispenser dispenser = new GameObject ("Dispenser").AddComponent<Dispenser> ();
		dispenser.transform.position = new Vector3 (0, 0, 50);
		// The rate starts at 10 and is expected to become 20 once the obstacles section begins.
		dispenser._obstaclesRate = 10;
		dispenser._rings = new[] { Engine.Prefab ("Ring").transform };
		dispenser._obstacles = new[] { Engine.Prefab ("Rock").transform };
		sideDispencer side = new GameObject ("Side").AddComponent<sideDispencer> ();
		side._obstaclesRate = 10;
		side.rateOne = 20;
		side._rings = new[] { Engine.Prefab ("Side ring").transform };
		side._obstacles = new[] { Engine.Prefab ("Side rock").transform };
		Engine.Step ();
		// On the first frame each dispenser places a ring. The main ring sits exactly at the
		// dispenser's position.
		Assert.Equal (new Vector3 (0, 0, 50), GameObject.Find ("Ring(Clone)").transform.position);
		Assert.True (Spawned ("Ring") && Spawned ("Side ring"));

		// 5 units on, at one a frame, the obstacles begin, every 20 units.
		Engine.Step (5);
		Assert.Equal ("obstacles", dispenser._section);
		Assert.Equal (20, dispenser._obstaclesRate);
		// The point where the section next changes is expected between 29 and 49.
		Assert.InRange (dispenser._changeSection, 29, 49);
		Assert.Equal ("obstacles", side._section);
		// Fourteen more frames bring nothing. The next frame, twenty after the first ring, places
		// both rocks.
		Engine.Step (14);
		Assert.False (Spawned ("Rock") || Spawned ("Side rock") || Spawned ("Ring"));
		Engine.Step ();
		Assert.True (Spawned ("Rock") && Spawned ("Side rock"));
	}

	[Fact]
	public void CollectRings ()
	{
		Player player = Scenes.Player ();
		// At speed 6 and range 6, the ring placed at z 9 scrolls into reach within about a second.
		player._flySpeed = 6;
		player._pickupRange = 6;
		player._streak = 3;
		player._scoreToLevel = 250;
		player._levelUpEffects = new[] { Engine.Prefab ("Level up").transform };
		Ring ring = Spawn<Ring> ("Ring", "Yellow", "Green", 9);
		ring.collectParticle = Engine.Prefab ("Sparkle");
		Engine.Step ();
		// Placed on the lower limit, hidden, and scrolling at 0.1 a frame.
		Assert.Equal (Vector3.zero, ring.transform.localScale);
		Near (-5, ring.transform.position.y);
		Near (8.9f, ring.transform.position.z);
		Engine.Step (10);
		// After ten frames the ring is growing but not yet full size, and nothing has been paid.
		Assert.InRange (ring.transform.localScale.x, 0.01f, 0.9f);
		Assert.Equal (0, player._score);

		// Collecting pays 100 × streak 3 = 300, which passes 250. That gives level 2, a threshold
		// of 250 + 2000 = 2250 and a speed of 6 + 1 = 7. The ring swaps to its Green look.
		Engine.Run (1);
		Assert.Equal (300, player._score);
		Assert.Equal ("300", player._scoreText.text);
		Assert.Equal (4, player._streak);
		Assert.Equal (2250, player._scoreToLevel);
		Assert.Equal (2, player._level);
		Assert.Equal (7, player._flySpeed);
		Assert.NotNull (GameObject.Find ("Level up(Clone)"));
		Assert.NotNull (GameObject.Find ("Sparkle(Clone)"));
		Assert.True (ring.transform.Find ("Green").gameObject.active);
		Assert.False (ring.transform.Find ("Yellow").gameObject.active);
		Assert.True (ring.audio.isPlaying);

		Item item = new GameObject ("Item").AddComponent<Item> ();
		// The Item pays 100 × streak 4 = 400, taking the score to 700, and is removed.
		Engine.Step (2);
		Assert.Equal (700, player._score);
		Assert.Equal (5, player._streak);
		Assert.Null (GameObject.Find ("Item"));
	}

	[Fact]
	public void PickupRules ()
	{
		Player player = Scenes.Player ();
		player._pickupRange = 6;
		player._streak = 10;
		player._scoreToLevel = 100;
		Ring ring = Spawn<Ring> ("Ring", "Yellow", "Green", 0);
		ring._scoreValue = 10000;
		ring.collectParticle = Engine.Prefab ("Sparkle");
		Engine.Step ();
		// Far past several thresholds, the level rises by one.
		Assert.Equal (2, player._level);
		// The threshold is 100 + 2000, which is one level-up step even though the score passes
		// many thresholds.
		Assert.Equal (2100, player._scoreToLevel);
		// The label grows from streak 11: 0.09 + 0.01 a streak.
		Near (0.2f, player._streakText.transform.localScale.x);
		Near (0.2f, player._streakText.transform.localScale.y);
		Engine.Step (5);
		// The payment is 10000 × streak 10 = 100000.
		Assert.Equal (100000, player._score);

		player._streak = 40;
		Spawn<Ring> ("Ring", "Yellow", "Green", 0).collectParticle = ring.collectParticle;
		Engine.Step ();
		// At streak 41 the formula would give 0.5, yet the scale is expected to stop at 0.4.
		Near (0.4f, player._streakText.transform.localScale.x);
	}

	// A pickup in reach, whose payment levels the Player up, is collected and shows its other look.
	static Player Collect<T> (string name, string before, string after) where T : Component
	{
		Player player = Scenes.Player ();
		player._pickupRange = 6;
		// A threshold of 50 is below the 100 paid, so the pickup also levels the Player up.
		player._scoreToLevel = 50;
		T pickup = Spawn<T> (name, before, after, 0);
		Engine.Step (2);
		Assert.Equal (100, player._score);
		Assert.True (pickup.transform.Find (after).gameObject.active);
		return player;
	}

	[Fact]
	public void Shield ()
	{
		Player player = Collect<shield> ("Shield pickup", "pink", "blue");
		Assert.True (player.hasShield);
		Assert.True (player.shieldObj.active);
		// The shield time is kept in PlayerPrefs. It is 10 at pickup, 5 after five seconds and 0
		// once the shield ends.
		Assert.Equal (10, PlayerPrefs.GetInt ("run time shield time"));
		Engine.Run (5);
		Assert.Equal (5, PlayerPrefs.GetInt ("run time shield time"));
		// A rock hit while shielded leaves Health at 100.
		Box ("Rock", Vector3.zero, true);
		Engine.Step ();
		Assert.Equal (100, Player.Health);

		Engine.Run (5);
		Assert.False (player.hasShield);
		Assert.False (player.shieldObj.active);
		Assert.Equal (0, PlayerPrefs.GetInt ("run time shield time"));
		// A trigger tagged "shield" gives it too, and does no harm.
		Box ("Shield", Vector3.zero, true).tag = "shield";
		Engine.Step (2);
		Assert.True (player.shieldObj.active);
		Assert.Equal (100, Player.Health);
	}

	[Fact]
	public void Flame ()
	{
		Player player = Collect<flameTrigger> ("Flame pickup", "white", "red");
		Assert.True (player.myFlameObj.active);
		Box ("Rock", Vector3.zero, true);
		// The flame lasts about 10 s: it is still on at 9.8 s and off by 10.1 s, and the rock does
		// no harm while it burns.
		Engine.Run (9.8f);
		Assert.True (player.myFlameObj.active);
		Assert.Equal (100, Player.Health);
		Engine.Run (0.3f);
		Assert.False (player.hasFlame || player.myFlameObj.active);

		// Streaks 40 to 140, in steps of 20, light it too, each time for its own 10 s.
		player._streak = 50;
		// A streak of 50 is not one of the steps from 40 in twenties, so no flame is lit.
		Engine.Step ();
		Assert.False (player.hasFlame);
		player._streak = 140;
		Engine.Step ();
		// Streak 140 lights the flame. Moving on to 141 does not end it, and it is still on 9.8 s
		// later.
		player._streak = 141;
		Engine.Run (9.8f);
		Assert.True (player.myFlameObj.active);
	}

	[Fact]
	public void Obstacles ()
	{
		Scenes.Player ()._flySpeed = 60;
		GameObject rock = new GameObject ("Rock");
		rock.transform.position = new Vector3 (2, 0, -15);
		// The rock carries Destroy and the wreck carries Destory, and each removes its own object
		// once it is far enough behind.
		rock.AddComponent<Destroy> ();
		Obstacle obstacle = rock.AddComponent<Obstacle> ();
		obstacle.obsicleHeight = 3;
		obstacle._minRotation = 10;
		obstacle._maxRotation = 30;
		obstacle._offset = 1;
		obstacle._flip = true;
		GameObject wreck = new GameObject ("Wreck");
		wreck.AddComponent<Destory> ();
		Engine.Step ();
		// One frame at speed 60 sets the height to obsicleHeight 3 and moves the rock one unit
		// back to z -16. It keeps x within _offset 1 of 2, turns the rock 10 to 30 degrees and
		// gives it a scale of 1 whether flipped or not.
		Near (3, rock.transform.position.y);
		Assert.InRange (rock.transform.position.x, 1, 3);
		Near (-16, rock.transform.position.z);
		Assert.InRange (rock.transform.localEulerAngles.y, 10, 30);
		Near (1, System.Math.Abs (rock.transform.localScale.x));
		Engine.Step (5);
		// Five more frames keep the rock, and the sixth removes it.
		Assert.NotNull (GameObject.Find ("Rock"));
		Engine.Step ();
		Assert.Null (GameObject.Find ("Rock"));

		// The wreck does not move, so once it is placed past z -20 it is removed within a frame.
		wreck.transform.position = new Vector3 (0, 0, -20.1f);
		Engine.Step ();
		Assert.Null (GameObject.Find ("Wreck"));
	}
}
