// Builds the game's scenes in code from the project's own classes, as the engine would load them from
// its scene files, which are not written here. Textures are blank placeholders.
using UnityEngine;

public static class Scenes
{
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
		player._scoreText = Text ("Score");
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
