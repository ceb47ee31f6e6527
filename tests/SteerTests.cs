/*
 * Steering tests: the pointer position sets the Player's target, and the Player moves toward it
 * and tilts toward it. The target is clamped to the limits under ControlsMouse but not under
 * ControlsMobile.
 */
using UnityEngine;
using Xunit;

public class SteerTests : SceneTest
{
	[Fact]
	public void Steer ()
	{
		Player player = Scenes.Player ();
		player._controlEffects = new[] { Engine.Prefab ("Control effect").transform };
		// On 800 x 600, the pointer at (600, 450) aims at x 0.5 * 10 and y 0.5 * 5.
		Input.mousePosition = new Vector3 (600, 450, 0);
		// For the first 1.9 seconds the Player stays at the origin and spawns no control effect.
		// Both begin between 1.9 and 2.1 s.
		Engine.Run (1.9f);
		Assert.Equal (Vector3.zero, player.transform.position);
		Assert.Null (GameObject.Find ("Control effect(Clone)"));

		Engine.Run (0.2f);
		// The effect spawned when steering began is removed, and five more frames must not spawn
		// another.
		Object.Destroy (GameObject.Find ("Control effect(Clone)"));
		Engine.Step (5);
		Assert.Null (GameObject.Find ("Control effect(Clone)"));
		Assert.Equal (new Vector3 (5, 2.5f, 0), player._targetPos);
		Vector3 position = player.transform.position;
		Assert.InRange (position.x, 3, 5);
		// y stays half of x, as it does in the target (5, 2.5), so the Player travels in a
		// straight line from the origin.
		Near (position.x / 2, position.y);
		// Tilted by the offset from the target: pitch 20 and roll 20 degrees a unit.
		Near (360 + (position.y - 2.5f) * 20, player.transform.localEulerAngles.x);
		Near (360 + (position.x - 5) * 20, player.transform.localEulerAngles.z);
		Assert.True (player._splashEffect.enableEmission);
		Near (position.x, player._splashEffect.transform.position.x);
	}

	[Fact]
	public void OnlyControlsMouseClampsTheTarget ()
	{
		Player player = Scenes.Player ();
		// The point (1200, -300) lies off an 800 x 600 screen, and the target is clamped to the
		// limits (10, -5).
		Input.mousePosition = new Vector3 (1200, -300, 0);
		Engine.Step ();
		Assert.Equal (new Vector3 (10, -5, 0), player._targetPos);

		Object.Destroy (player.GetComponent<ControlsMouse> ());
		ControlsMobile mobile = player.gameObject.AddComponent<ControlsMobile> ();
		mobile._limitHorizontal = 10;
		mobile._limitVertical = 5;
		// With ControlsMobile and the same limits, the same pointer gives (20, -10), past the
		// limits.
		Engine.Step (2);
		Assert.Equal (new Vector3 (20, -10, 0), player._targetPos);
	}
}
