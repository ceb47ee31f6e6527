/*
 * Drives the Player through hits from boxes at the origin and checks what each hit leaves behind:
 * health, streak, camera shake, vibration, effects, blood and scene loads. Each test builds its
 * scene with the Scenes factory and SceneTest's Box helper, advances the engine with Step or Run,
 * then asserts on Player fields and statics. The Physics stub sends OnTriggerEnter only when a
 * pair starts to overlap, so a box is moved away for one step and back again before a second hit
 * can count.
 */
using UnityEngine;
using Xunit;

public class HitTests : SceneTest
{
	[Fact]
	public void CrashAndDie ()
	{
		// The end scene is registered so that the fatal hit at the end has a scene to load.
		Engine.RegisterScene ("end", () => new GameObject ("End"));
		Player player = Scenes.Player ();
		player._controlDelay = 0;
		player.displayFor = 1;
		// _streak starts at 7 so that the drop to 1 after the hit is visible.
		player._streak = 7;
		// A trigger at the origin; the first Step is expected to count it as one hit of 25, taking
		// Health from 100 to 75.
		GameObject rock = Box ("Rock", Vector3.zero, true);
		Engine.Step ();
		Assert.Equal (1, player._streak);
		Assert.Equal (75, Player.Health);
		Assert.Equal (75, PlayerPrefs.GetInt ("run time health"));
		Assert.InRange (Camera.main.GetComponent<Shake> ()._shake, 0.9f, 1);
		Assert.Equal (1, Handheld.vibrations);
		Assert.True (player.GUI1.guiTexture.enabled);

		// A hit while still hurt does no harm.
		rock.transform.position = new Vector3 (0, 0, 5);
		// The step with the rock at z 5 ends the overlap, so the step after the move back is a new
		// enter; without it the Physics stub would send nothing.
		Engine.Step ();
		rock.transform.position = Vector3.zero;
		Engine.Step ();
		Assert.Equal (75, Player.Health);
		Assert.False (player._crashEffect.isPlaying);

		Engine.Run (1);
		Assert.True (player._crashEffect.isPlaying);
		Assert.True (player._crashEffect.audio.isPlaying);
		Engine.Run (1.5f);
		Assert.InRange (player.GUI1.guiTexture.color.a, 0.45f, 0.55f);
		Engine.Run (1.6f);
		Assert.False (player.GUI1.guiTexture.enabled);

		// At 25, the next 25-point hit leaves 25 - 25 = 0.
		Player.Health = 25;
		rock.transform.position = new Vector3 (0, 0, 5);
		Engine.Step ();
		rock.transform.position = Vector3.zero;
		Engine.Step ();
		Assert.Equal (0, Player.Health);
		// The end scene is not loaded on the step of the death but within the following second.
		Assert.Null (Application.loadedLevelName);
		Engine.Run (1);
		Assert.Equal ("end", Application.loadedLevelName);
		Assert.Null (GameObject.Find ("Player"));
	}

	[Fact]
	public void Sheep ()
	{
		Player player = Scenes.Player ();
		player._flySpeed = 2;
		GameObject sheep = PlaceSheep ();
		// Only the Player counts.
		Box ("Stone", new Vector3 (0, 0, 5), false);
		// The Stone is a solid box at the sheep's place, so the two overlap, yet killSheep has to
		// stay false.
		Engine.Step ();
		Assert.False (player.killSheep);

		// Moving the sheep onto the origin, where the boxes of the other tests hit the Player,
		// starts its overlap.
		sheep.transform.position = Vector3.zero;
		Engine.Step ();
		Assert.True (player.killSheep);
		// The sheep hurts as any trigger not tagged "spin" does, then gives 5 back.
		Assert.Equal (80, Player.Health);
		Assert.True (sheep.GetComponent<AudioSource> ().isPlaying);
		Assert.True (player.bloodFX.active);
		Engine.Run (0.2f);
		Assert.Null (GameObject.Find ("Sheep"));
		// Blood shows for 10 / _flySpeed seconds.
		Engine.Run (4.7f);
		// With _flySpeed 2 the blood lasts 10 / 2 = 5 seconds: at 0.2 + 4.7 = 4.9 s after the hit
		// it still shows, and at 5.1 s it is off.
		Assert.True (player.bloodFX.active);
		Engine.Run (0.2f);
		Assert.False (player.bloodFX.active);

		// A second sheep soon after shows its own blood time.
		sheep = PlaceSheep ();
		// The new sheep first spends a step at z 5, so its move onto the origin is a fresh enter.
		Engine.Step ();
		sheep.transform.position = Vector3.zero;
		Engine.Step ();
		// 4.8 s is still under the 5-second blood time started by this second hit.
		Engine.Run (4.8f);
		Assert.True (player.bloodFX.active);
	}

	// A sheep ahead of the dragon, to be moved onto it once it has started.
	static GameObject PlaceSheep ()
	{
		// A trigger, so the Physics stub sends OnTriggerEnter rather than OnCollisionEnter.
		GameObject sheep = Box ("Sheep", new Vector3 (0, 0, 5), true);
		sheep.AddComponent<AudioSource> ();
		sheep.AddComponent<sheepTrigger> ();
		return sheep;
	}

	[Fact]
	public void TrickZones ()
	{
		// The verting counters are static and outlive a test, so they are zeroed before the counts
		// of 1 are checked.
		Player.vertingLeft = Player.vertingRight = 0;
		Scenes.Player ();
		foreach (System.Type zone in new[] { typeof (spinTrigger), typeof (leftVertTrigger), typeof (rightVertTrig) })
		{
			// A trigger not tagged spin hurts, so tagging every zone spin is what keeps Health at
			// 100.
			GameObject made = Box (zone.Name, Vector3.zero, true);
			made.tag = "spin";
			made.AddComponent (zone);
		}
		// The Ball trigger is untagged, yet Health is expected to stay at 100, so its enter must
		// not count as a hit.
		Box ("Ball", Vector3.zero, true).AddComponent<dragonzBall> ();
		Engine.Step ();
		Assert.Equal (1, Player.spinning);
		Assert.Equal (1, Player.vertingLeft);
		Assert.Equal (1, Player.vertingRight);
		Assert.Equal (100, Player.Health);
	}

	[Fact]
	public void EnemyCannonball ()
	{
		Scenes.Player ();
		// The ball starts at y -2.95, just above this water level of -3; at y -4 it is below it.
		new GameObject ("Water").transform.position = new Vector3 (0, -3, 0);
		GameObject ball = null;
		System.Action fire = () =>
		{
			ball = Box ("Ball", new Vector3 (0, -2.95f, 10), false);
			EnemyCannonBall cannonBall = ball.AddComponent<EnemyCannonBall> ();
			cannonBall.WaterSplashObject = Engine.Prefab ("Water splash");
			cannonBall.explosionObject = Engine.Prefab ("Explosion").transform;
			Engine.Step ();
		};
		fire ();
		Assert.NotNull (GameObject.Find ("Water splash(Clone)"));
		// Sent below the water, the ball is expected to go without an explosion.
		ball.transform.position = new Vector3 (0, -4, 10);
		Engine.Step ();
		Assert.Null (GameObject.Find ("Ball"));
		Assert.Null (GameObject.Find ("Explosion(Clone)"));

		fire ();
		// Nothing but the Player or a CannonBall sets it off.
		Box ("Rock", new Vector3 (0, -2.95f, 10), false);
		// The Rock overlaps the ball at once, as both sit at the same place.
		Engine.Step ();
		Assert.NotNull (GameObject.Find ("Ball"));
		// Here the ball's unit box spans y 0.3 to 1.3; against a unit box at the origin, Hit would
		// find least overlap along y and put the contact on that box's top at y 0.5, where the
		// explosion is expected.
		ball.transform.position = new Vector3 (0, 0.8f, 0);
		Engine.Step ();
		Assert.Null (GameObject.Find ("Ball"));
		Assert.Equal (new Vector3 (0, 0.5f, 0), GameObject.Find ("Explosion(Clone)").transform.position);
	}
}
