/*
 * Scene tests for what the player sees: speed effects, HUD readouts, menu clicks and the end
 * screen. Each test builds objects through the Scenes helpers and new GameObjects, and sets Player
 * or component fields directly. It then advances the engine by frames with Engine.Step or by
 * seconds with Engine.Run. Last, it checks materials, texts, the GUI.drawn record, Application
 * state or objects found by name.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : SceneTest
{
	[Fact]
	public void SpeedFeedback ()
	{
		Player player = Scenes.Player ();
		player._flySpeed = 20;
		ParticleEmitter emitter = new GameObject ("Speed effect").AddComponent<ParticleEmitter> ();
		emitter.gameObject.AddComponent<SpeedEffect> ();
		Renderer water = new GameObject ("Water").AddComponent<Renderer> ();
		water.gameObject.AddComponent<AnimateUVW> ();
		Renderer sky = new GameObject ("Sky").AddComponent<Renderer> ();
		sky.gameObject.AddComponent<Offset> ();
		// After ten frames at fly speed 20, the emitter is expected to stay off. The water's wave
		// speed and texture offset and the sky's texture offset show how far they have scrolled.
		Engine.Step (10);
		Assert.False (emitter.emit);
		Assert.Equal (new Vector4 (0, 400, 0, 400), water.material.GetVector ("WaveSpeed"));
		Near (-0.02f, water.material.mainTextureOffset.x);
		Near (1 / 60f, sky.material.mainTextureOffset.x);

		// Raising the speed to _highSpeed turns the emitter on within a single frame.
		player._flySpeed = player._highSpeed;
		Engine.Step ();
		Assert.True (emitter.emit);
	}

	[Fact]
	public void Hud ()
	{
		Player player = Scenes.Player ();
		player._score = 1500;
		player._flySpeed = 12;
		player._streak = 7;
		// The streak label starts at 0.3 scale. One frame later it is expected at 0.295, so it
		// eases toward its size instead of jumping there.
		player._streakText.transform.localScale = new Vector3 (0.3f, 0.3f, 1);
		LevelStatus status = new GameObject ("Level").AddComponent<LevelStatus> ();
		status.GoldCount = 40;
		// The HUD gets the gold count only through the LevelStatus handed to it, and the value 40
		// is looked for among the drawn texts.
		new GameObject ("HUD").AddComponent<InterfaceGUI> ().LevelStatus = status;
		Engine.Step ();
		Assert.Equal ("1500", player._scoreText.text);
		Assert.Equal ("12", player._speedText.text);
		Assert.Equal ("7X", player._streakText.text);
		Near (0.295f, player._streakText.transform.localScale.x);
		Near (0.295f, player._streakText.transform.localScale.y);

		Player.Health = 50;
		Engine.Run (1);
		Assert.Equal (100, GUI.drawn.Find (drawing => (string) drawing.style == "HealthBarGreen").position.height);
		Assert.Contains (GUI.drawn, drawing => drawing.text == "40");
		// The rate-us text has eased down from 30 - 90 to near 100 - 90.
		Assert.InRange (GUI.drawn.Find (drawing => drawing.text == "Dont Forget To Rate Us").position.y, 9.9f, 10);
	}

	[Fact]
	public void HomeMenu ()
	{
		// Loading "Game" needs a registered builder, or the second click would have no scene to
		// load.
		Engine.RegisterScene ("Game", () => new GameObject ("Game"));
		Scenes.Home ();
		// A click near the bottom opens the fan page URL and loads no level.
		Input.mousePosition = new Vector3 (400, 40, 0);
		Input.Click ();
		Engine.Step ();
		Assert.Equal (new[] { DataCenter.fanPageURL }, Application.openedURLs);
		Assert.Null (Application.loadedLevelName);

		// A click at the screen centre draws the loading text and loads Game in the same frame.
		Input.mousePosition = new Vector3 (400, 300, 0);
		Input.Click ();
		Engine.Step ();
		Assert.Contains (GUI.drawn, drawing => drawing.text == "NOW LOADING...");
		Assert.Equal ("Game", Application.loadedLevelName);
	}

	[Fact]
	public void EndScene ()
	{
		Engine.RegisterScene ("end", Scenes.End);
		Player player = Scenes.Player ();
		// The Keeper must outlive the level load so that it can carry the score and best streak
		// into the end scene.
		new GameObject ("Keeper").AddComponent<holdScore> ().player = player;
		player._score = 700;
		player._streak = 9;
		// The streak 9 is recorded during this frame. Dropping it to 1 before the load checks that
		// the best streak is kept rather than the last one.
		Engine.Step ();
		player._streak = 1;
		Application.LoadLevel ("end");
		// Neither screen appears two frames after the load. Died comes within 3 seconds and
		// Continue within 6.
		Engine.Step (2);
		Assert.NotNull (GameObject.Find ("Keeper"));
		Assert.Null (GameObject.Find ("Died") ?? GameObject.Find ("Continue"));
		Engine.Run (3);
		Assert.NotNull (GameObject.Find ("Died"));
		Assert.Null (GameObject.Find ("Continue"));
		Engine.Run (3);
		Assert.NotNull (GameObject.Find ("Continue"));
		Assert.Equal (700, holdScore.currentScore);
		Assert.Equal (9, holdScore.bestStreakScore);
	}
}
