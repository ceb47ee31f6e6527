using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The stand-in engine is one for the whole process, so each test starts it afresh.
public abstract class SceneTest
{
	protected SceneTest ()
	{
		Engine.Reset ();
		Debug.output = System.IO.TextWriter.Null;
		// The middle of the screen steers the dragon to the origin.
		Input.mousePosition = new Vector3 (400, 300, 0);
	}

	protected static GameObject Box (string name, Vector3 position, bool trigger)
	{
		GameObject box = new GameObject (name);
		box.transform.position = position;
		box.AddComponent<BoxCollider> ().isTrigger = trigger;
		return box;
	}

	protected static void Near (float expected, float actual)
	{
		Assert.InRange (actual, expected - 0.01f, expected + 0.01f);
	}
}
