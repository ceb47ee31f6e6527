using UnityEngine;
using Xunit;

public class MotionTests : SceneTest
{
	[Fact]
	public void Walk ()
	{
		GameObject ground = new GameObject ("Ground");
		ground.transform.position = new Vector3 (0, -0.5f, 0);
		ground.AddComponent<BoxCollider> ().size = new Vector3 (100, 1, 100);
		GameObject walker = new GameObject ("Walker");
		walker.transform.position = new Vector3 (0, 3, 0);
		walker.AddComponent<FPSWalker> ();
		Engine.Run (1);
		Near (1, walker.transform.position.y);

		Input.SetAxis ("Vertical", 1);
		Engine.Run (1);
		Assert.InRange (walker.transform.position.z, 5.8f, 6.1f);
		Near (1, walker.transform.position.y);

		Input.SetButton ("Jump", true);
		Engine.Step (10);
		Assert.InRange (walker.transform.position.y, 1.9f, 2.2f);
		// In the air the axes no longer steer.
		Input.SetAxis ("Vertical", -1);
		float z = walker.transform.position.z;
		Engine.Step (5);
		Assert.InRange (walker.transform.position.z, z + 0.4f, z + 0.6f);
	}
}
