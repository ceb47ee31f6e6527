using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	[Fact]
	public void LevelEndAndGold ()
	{
		Engine.RegisterScene ("end", () => new GameObject ("End"));
		new GameObject ("Water");
		Score score = new GameObject ("Score").AddComponent<Score> ();
		LevelStatus status = new GameObject ("Level").AddComponent<LevelStatus> ();
		status.EnemyCount = 2;
		status.Score = score;
		new GameObject ("HUD").AddComponent<InterfaceGUI> ().LevelStatus = status;
		GuardTowerControl[] towers = new GuardTowerControl[2];
		for (int i = 0; i < towers.Length; i++)
		{
			towers[i] = new GameObject ("Tower" + i).AddComponent<GuardTowerControl> ();
			towers[i].LevelStatus = status;
			towers[i].CollapseEffect = Engine.Prefab ("Collapse effect");
			towers[i].CollapsedObject = Engine.Prefab ("Wreck");
		}
		towers[0].Health = 0;
		Engine.Run (2);
		Assert.InRange (towers[0].transform.position.y, -3, -1);
		Assert.NotEqual (Vector3.zero, towers[0].transform.eulerAngles);
		Assert.NotNull (GameObject.Find ("Collapse effect(Clone)"));
		Assert.NotNull (GameObject.Find ("Wreck(Clone)"));
		// Paid once, though the collapse runs every frame.
		Assert.Equal (100, status.GoldCount);
		Assert.Equal (1, status.EnemyCount);
		Assert.Contains (GUI.drawn, drawing => drawing.text == "100");
		Engine.Run (2);
		Assert.True (towers[0].transform.position.y < -3);
		Assert.NotNull (GameObject.Find ("Tower0"));
		Engine.Run (3);
		Assert.Null (GameObject.Find ("Tower0"));
		Assert.Null (Application.loadedLevelName);

		towers[1].Health = 0;
		Engine.Step (2);
		Assert.Equal ("end", Application.loadedLevelName);
		Assert.Equal (200, score.TotalGold);
		Assert.NotNull (GameObject.Find ("Score"));
	}
}
