using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	[Fact]
	public void LevelEndAndGold ()
	{
		// Two towers stand in the water of the program's Game scene.
		Scenes.Register ();
		Application.LoadLevel ("Game");
		Engine.Step ();
		LevelStatus status = GameObject.Find ("Level status").GetComponent<LevelStatus> ();
		Score score = status.Score;
		status.EnemyCount = 2;
		GuardTowerControl[] towers = new GuardTowerControl[2];
		for (int i = 0; i < towers.Length; i++)
		{
			towers[i] = new GameObject ("Tower" + i).AddComponent<GuardTowerControl> ();
			towers[i].transform.position = new Vector3 (0, -6, 0);
			towers[i].LevelStatus = status;
			towers[i].CollapseEffect = Engine.Prefab ("Collapse effect");
			towers[i].CollapsedObject = Engine.Prefab ("Wreck");
		}
		towers[0].Health = 0;
		Engine.Run (2);
		Assert.InRange (towers[0].transform.position.y, -9, -7);
		Assert.NotEqual (Vector3.zero, towers[0].transform.eulerAngles);
		Assert.NotNull (GameObject.Find ("Collapse effect(Clone)"));
		// The wreck spawned at the tower rises while the tower sinks.
		Assert.InRange (GameObject.Find ("Wreck(Clone)").transform.position.y, -5, -3);
		// Paid once, though the collapse runs every frame.
		Assert.Equal (100, status.GoldCount);
		Assert.Equal (1, status.EnemyCount);
		Assert.Contains (GUI.drawn, drawing => drawing.text == "100");
		Engine.Run (2);
		Assert.True (towers[0].transform.position.y < -9);
		Assert.NotNull (GameObject.Find ("Tower0"));
		Engine.Run (3);
		Assert.Null (GameObject.Find ("Tower0"));
		Assert.Equal ("Game", Application.loadedLevelName);

		towers[1].Health = 0;
		Engine.Step (2);
		Assert.Equal ("end", Application.loadedLevelName);
		Assert.Equal (200, score.TotalGold);
		// The Score is kept through the load, for the end scene.
		Assert.True (score);
	}
}
