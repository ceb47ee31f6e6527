// Builds the game's scenes in code from the project's own classes, as the engine would load them from
// its scene files, which are not written here. Textures are blank placeholders.
using UnityEngine;

public static class Scenes
{
	public static void Register ()
	{
		Engine.RegisterScene ("Home", Home);
		Engine.RegisterScene ("Game", Game);
		Engine.RegisterScene ("end", End);
	}

	public static void Home ()
	{
		Make ("Home").AddComponent<GUIControl_Home> ().gameTitle = new Texture2D (1, 1);
	}

	// The dragon flies at the origin; the dispenser ahead sends rings, shields, flames and obstacles
	// down z towards it.
	public static void Game ()
	{
		Player player = Player ();
		player._flySpeed = 15;
		player._pickupRange = 3;
		player.displayFor = 1;
		player._controlEffects = new[] { Effect ("Control effect") };
		player._levelUpEffects = new[] { Effect ("Level up effect") };
		Dispenser dispenser = Make ("Dispenser").AddComponent<Dispenser> ();
		dispenser.transform.position = new Vector3 (0, 0, 60);
		dispenser._obstaclesRate = 10;
		Ring ring = Pickup<Ring> ("Ring", "Yellow", "Green");
		ring._offsetX = 4;
		ring._offsetY = 4;
		ring.collectParticle = Effect ("Collect effect").gameObject;
		shield shieldPickup = Pickup<shield> ("Shield pickup", "pink", "blue");
		shieldPickup._offsetX = 6;
		flameTrigger flame = Pickup<flameTrigger> ("Flame pickup", "white", "red");
		flame._offsetX = 6;
		dispenser._rings = new[] { ring.transform, ring.transform, shieldPickup.transform, flame.transform };
		GameObject rock = Engine.Prefab ("Obstacle");
		rock.AddComponent<BoxCollider> ().isTrigger = true;
		rock.collider.size = new Vector3 (3, 10, 1);
		rock.AddComponent<Destroy> ();
		Obstacle obstacle = rock.AddComponent<Obstacle> ();
		obstacle._offset = 7;
		obstacle._minRotation = -20;
		obstacle._maxRotation = 20;
		obstacle._flip = true;
		dispenser._obstacles = new[] { rock.transform };
		GameObject water = Make ("Water");
		water.transform.position = new Vector3 (0, -6, 0);
		water.AddComponent<Renderer> ();
		water.AddComponent<AnimateUVW> ();
		Make ("Speed effect").AddComponent<ParticleEmitter> ().gameObject.AddComponent<SpeedEffect> ();
		LevelStatus status = Make ("Level status").AddComponent<LevelStatus> ();
		status.Score = Make ("Score").AddComponent<Score> ();
		InterfaceGUI hud = Make ("HUD").AddComponent<InterfaceGUI> ();
		hud.Player = player;
		hud.LevelStatus = status;
		Make ("Score keeper").AddComponent<holdScore> ().player = player;
	}

	public static void End ()
	{
		endSceneControl control = Make ("End").AddComponent<endSceneControl> ();
		control.died = Label ("Died", "YOU DIED");
		control.continueGUI = Label ("Continue", "TAP TO CONTINUE");
	}

	static GUIText Label (string name, string text)
	{
		GUIText label = Make (name).AddComponent<GUIText> ();
		label.text = text;
		return label;
	}

	// An effect that clears itself away a second after it is spawned.
	static Transform Effect (string name)
	{
		GameObject effect = Engine.Prefab (name);
		effect.AddComponent<TimedObjectDestructor> ();
		return effect.transform;
	}

	// A pickup with its two looks, before and after it is collected.
	public static T Pickup<T> (string name, string before, string after) where T : Component
	{
		GameObject pickup = Engine.Prefab (name);
		Make (before, pickup.transform);
		Make (after, pickup.transform);
		pickup.AddComponent<AudioSource> ();
		pickup.AddComponent<Destory> ();
		return pickup.AddComponent<T> ();
	}
	static GameObject Make (string name, Transform parent = null)
	{
		GameObject made = new GameObject (name);
		if (parent) made.transform.parent = parent;
		return made;
	}

	static TextMesh Text (string name)
	{
		GameObject text = Make (name);
		text.AddComponent<Renderer> ();
		return text.AddComponent<TextMesh> ();
	}

	// The dragon at the origin, steered by the pointer, with its camera, texts, health picture, effects,
	// blood, shield and flame.
	public static Player Player ()
	{
		GameObject camera = Make ("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3 (0, 2, -10);
		camera.AddComponent<Camera> ();
		camera.AddComponent<Shake> ();
		GameObject dragon = Make ("Player");
		dragon.tag = "Player";
		dragon.AddComponent<BoxCollider> ();
		ControlsMouse controls = dragon.AddComponent<ControlsMouse> ();
		controls._limitHorizontal = 10;
		controls._limitVertical = 5;
		Player player = dragon.AddComponent<Player> ();
		player.deadScene = "end";
		player._scoreText = Text ("Score text");
		player._speedText = Text ("Speed");
		player._streakText = Text ("Streak");
		player.GUI1 = Make ("Health picture");
		player.GUI1.AddComponent<GUITexture> ();
		player._crashEffect = Make ("Crash").AddComponent<ParticleSystem> ();
		player._crashEffect.gameObject.AddComponent<AudioSource> ();
		player._splashEffect = Make ("Splash").AddComponent<ParticleSystem> ();
		player.bloodFX = Make ("Blood");
		player.shieldObj = Make ("Shield", dragon.transform);
		player.myFlameObj = Make ("Flame", dragon.transform);
		return player;
	}
}
