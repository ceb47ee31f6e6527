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
	}

	protected static void Near (float expected, float actual)
	{
		Assert.InRange (actual, expected - 0.01f, expected + 0.01f);
	}
}
