/*
 * Tests scripts that react to clicks. Every test gets a MainCamera at the origin with the default
 * turn, so with the pointer at SceneTest's screen middle, the camera's ray runs along +z through x
 * 0 and y 0. Click presses and then steps once, and the Physics stub's raycast picks the nearest
 * box on that ray. Only boxes placed on the z axis can therefore be clicked, and among several,
 * the nearest one.
 */
using UnityEngine;
using Xunit;

public class PointerTests : SceneTest
{
	// A camera at the origin looking down z: the middle of the screen points at (0, 0, z).
	public PointerTests ()
	{
		// The MainCamera tag is what lets Camera.main find this camera.
		GameObject camera = new GameObject ("Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
	}

	static void Click ()
	{
		Input.Click ();
		Engine.Step ();
	}

	[Fact]
	public void UpgradesMenu ()
	{
		GameObject menu = new GameObject ("Menu");
		Transform upgrades = new GameObject ("Upgrades").transform;
		upgrades.parent = menu.transform;
		string[] stats = { "Speed", "Steering", "Armor", "Cannons", "Range", "Damage" };
		for (int stat = 0; stat < stats.Length; stat++)
		{
			GameObject button = new GameObject (stats[stat] + "Button");
			button.transform.parent = upgrades;
			// Buttons sit 3 apart along x at z 10; only SpeedButton, spanning x -0.5 to 0.5, lies
			// on the ray, so every click below lands on it.
			button.transform.position = new Vector3 (stat * 3, 0, 10);
			button.AddComponent<BoxCollider> ();
			for (int level = 1; level <= 3; level++)
			{
				GameObject marker = new GameObject (stats[stat] + level);
				marker.transform.parent = upgrades;
				// Every marker is a child of Upgrades, so Transform.Find can reach it by the path
				// Upgrades/name.
				marker.AddComponent<Renderer> ();
			}
		}
		menu.AddComponent<UpgradesMenu> ();
		System.Func<string, bool> lit = marker => menu.transform.Find ("Upgrades/" + marker).renderer.enabled;
		Engine.Step ();
		// Before any click, Cannons shows one marker and Speed none.
		Assert.True (lit ("Cannons1"));
		Assert.False (lit ("Cannons2") || lit ("Speed1"));

		Click ();
		Assert.True (lit ("Speed1"));
		Assert.False (lit ("Speed2"));
		// Clicks two and three bring Speed to its third marker.
		Click ();
		Click ();
		// A fourth click finds the stat at 3 and leaves it.
		Click ();
		Assert.True (lit ("Speed3"));
		Assert.False (lit ("Steering1"));
	}

	[Fact]
	public void MenuHelpers ()
	{
		LoadURL link = null;
		// link captures the LoadURL made when Home loads, so its URLLink can be compared with the
		// opened URLs.
		Engine.RegisterScene ("Home", () => link = new GameObject ("Home").AddComponent<LoadURL> ());
		Engine.RegisterScene ("Game", () => new GameObject ("Game").AddComponent<LoadLevel> ()._level = 0);
		// Kept through the loads, the camera still serves Camera.main for the clicks after them.
		Object.DontDestroyOnLoad (Camera.main);
		// Menu button at z 10 is hit at distance 9.5 and Exit at z 20 at 19.5, so the first click
		// reaches Menu button.
		Box ("Menu button", new Vector3 (0, 0, 10), false).AddComponent<loadMenu> ().levelname = "Game";
		Box ("Exit", new Vector3 (0, 0, 20), false).AddComponent<ExitButton> ();
		Click ();
		Assert.Equal ("Game", Application.loadedLevelName);
		Assert.NotNull (GameObject.Find ("Exit"));
		Assert.False (Application.quitRequested);

		Engine.Step ();
		Assert.Equal (0, Application.loadedLevel);
		Engine.Step ();
		Assert.Equal (new[] { link.URLLink }, Application.openedURLs);
		Click ();
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void TapToBreak ()
	{
		// The DataCenter fields are static, so score and allDestroyed are reset before the test
		// counts from them.
		DataCenter.score = 0;
		DataCenter.allDestroyed = false;
		DataCenter.hitIntervalTime = 0.5f;
		TapToBreak tapper = new GameObject ("Tapper").AddComponent<TapToBreak> ();
		tapper.hitFX = Engine.Prefab ("Hit FX");
		tapper.scoreVFX = Engine.Prefab ("Score FX");
		GameObject crate = new GameObject ("Crate");
		crate.tag = "breakable";
		crate.transform.position = new Vector3 (0, 0, 10);
		crate.AddComponent<BoxCollider> ();
		crate.AddComponent<Animation> ();
		ObjectHP health = crate.AddComponent<ObjectHP> ();
		// At the expected 10 damage per tap, 20 health breaks the crate on the second tap that
		// does damage.
		health.currentHealth = 20;
		health.ragdoll = Engine.Prefab ("Ragdoll");
		health.explosionCollider = Engine.Prefab ("Explosion");
		// The interval counts from time 0 too.
		Engine.Run (0.5f);

		// This tap, at 0.5 s, is past the interval; the next, one step later, is inside it, and
		// after another Run (0.5) the tap lands again.
		Click ();
		Assert.Equal (10, health.currentHealth);
		Assert.Equal (1000, DataCenter.score);
		Assert.True (crate.GetComponent<Animation> ().isPlaying);
		Assert.NotNull (GameObject.Find ("Hit FX(Clone)"));
		Assert.NotNull (GameObject.Find ("Score FX(Clone)"));
		// Within the hit interval a tap does no damage.
		Click ();
		Assert.Equal (10, health.currentHealth);

		Engine.Run (0.5f);
		Click ();
		Assert.Equal (2000, DataCenter.score);
		Assert.Null (GameObject.Find ("Crate"));
		Assert.True (DataCenter.allDestroyed);
		Assert.Equal (new Vector3 (0, 0, 10), GameObject.Find ("Ragdoll(Clone)").transform.position);
		// The camera's ray meets the crate's box, z 9.5 to 10.5, at its front face, z 9.5, where
		// the explosion is expected, while the ragdoll takes the crate's own position.
		Assert.Equal (new Vector3 (0, 0, 9.5f), GameObject.Find ("Explosion(Clone)").transform.position);
		Engine.Step (3);
		Assert.Null (GameObject.Find ("Explosion(Clone)"));
	}
}
