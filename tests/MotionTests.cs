/*
 * Checks the small motion and display scripts in one shared scene, then FPSWalker standing,
 * walking and jumping on a box collider. CameraAndMotionHelpers makes one object per script,
 * advances three steps and compares transforms, colours and flags with SceneTest's Near, which
 * allows 0.01 either way, then runs on to see the timed effects end. Walk sets input axes and
 * buttons between stretches of time and reads the walker's height and z.
 */
using UnityEngine;
using Xunit;

public class MotionTests : SceneTest
{
	[Fact]
	public void CameraAndMotionHelpers ()
	{
		Transform target = new GameObject ("Target").transform;
		// From the origin, facing +x means a yaw of 90 degrees, the value SmoothLookAt is expected
		// to reach after Run (1).
		target.position = new Vector3 (10, 0, 0);
		Rigidbody body = new GameObject ("Smooth").AddComponent<Rigidbody> ();
		body.gameObject.AddComponent<SmoothLookAt> ().target = target;
		LookAtTarget look = new GameObject ("Look").AddComponent<LookAtTarget> ();
		look._targetTransform = target;
		// flipLook is expected to face away: 270 is the 90 degrees towards the target plus 180.
		look.flipLook = true;
		Transform tilt = new GameObject ("Tilt").AddComponent<TiltOrientation> ().transform;
		// This replaces SceneTest's screen middle (400, 300), and TiltOrientation's angles below
		// are checked against it.
		Input.mousePosition = new Vector3 (100, 200, 0);
		Transform floater = new GameObject ("Float").AddComponent<Float> ().transform;
		MoveObject mover = new GameObject ("Move").AddComponent<MoveObject> ();
		mover._enterPos = new Vector3 (0, 5, 0);
		Shake shake = new GameObject ("Shake").AddComponent<Shake> ();
		shake._shake = 1;
		new GameObject ("Timed").AddComponent<TimedObjectDestructor> ();
		GUITexture picture = new GameObject ("Picture").AddComponent<GUITexture> ();
		picture.gameObject.AddComponent<FadeOut> ();
		GUIText label = new GameObject ("Label").AddComponent<GUIText> ();
		label.gameObject.AddComponent<FadeOut> ();
		Renderer text = new GameObject ("Text").AddComponent<Renderer> ();
		text.gameObject.AddComponent<TextMesh> ();
		text.gameObject.AddComponent<FadeOut> ();
		Engine.Step (3);
		Near (0.5f, picture.color.a);
		Near (0.5f, label.material.color.a);
		Near (0.5f, text.material.color.a);
		Assert.True (body.freezeRotation);
		Assert.InRange (body.transform.eulerAngles.y, 10, 80);
		Near (270, look.transform.eulerAngles.y);
		Near (358, tilt.eulerAngles.x);
		Near (1, tilt.eulerAngles.y);
		Near (Mathf.Sin (0.05f), floater.localPosition.y);
		Near (10 * Mathf.Sin (0.05f), floater.localEulerAngles.z);
		Assert.Equal (Vector3.zero, mover.transform.position);
		// While _shake is 1 the object is off the origin by at most 0.15; after a further second
		// it is expected back at zero.
		Assert.NotEqual (Vector3.zero, shake.transform.position);
		Assert.InRange (Vector3.Distance (Vector3.zero, shake.transform.position), 0, 0.15f);

		Engine.Run (1);
		Assert.Null (GameObject.Find ("Timed"));
		Assert.Equal (Vector3.zero, shake.transform.position);
		Assert.InRange (body.transform.eulerAngles.y, 89.5f, 90.5f);
		Assert.InRange (mover.transform.position.y, 0.01f, 1);
		Engine.Run (1);
		Assert.False (mover.enabled);
		Vector3 stopped = mover.transform.position;
		Engine.Step ();
		Assert.Equal (stopped, mover.transform.position);
	}

	[Fact]
	public void Walk ()
	{
		GameObject ground = new GameObject ("Ground");
		// The ground box is 1 high and centred at y -0.5, so its top is at y 0; a body 2 high,
		// like the CharacterController stub's default, rests on it with its centre at y 1.
		ground.transform.position = new Vector3 (0, -0.5f, 0);
		ground.AddComponent<BoxCollider> ().size = new Vector3 (100, 1, 100);
		GameObject walker = new GameObject ("Walker");
		walker.transform.position = new Vector3 (0, 3, 0);
		walker.AddComponent<FPSWalker> ();
		Engine.Run (1);
		Near (1, walker.transform.position.y);

		Input.SetAxis ("Vertical", 1);
		Engine.Run (1);
		// One second of forward input gives z between 5.8 and 6.1, about 6 units per second.
		Assert.InRange (walker.transform.position.z, 5.8f, 6.1f);
		Near (1, walker.transform.position.y);

		Input.SetButton ("Jump", true);
		Engine.Step (10);
		// Ten steps after Jump the walker is expected about one unit above where it stood.
		Assert.InRange (walker.transform.position.y, 1.9f, 2.2f);
		// In the air the axes no longer steer.
		Input.SetAxis ("Vertical", -1);
		float z = walker.transform.position.z;
		Engine.Step (5);
		// With Vertical now -1, five more steps still gain 0.4 to 0.6 in z, the forward speed from
		// before the jump.
		Assert.InRange (walker.transform.position.z, z + 0.4f, z + 0.6f);
	}
}
