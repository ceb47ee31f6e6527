/*
 * Once EnemyCount reaches zero, copies GoldCount into Score, keeps the "Score" object through the
 * load, and opens "end".
 */
using UnityEngine;

[System.Serializable]

public class LevelStatus : MonoBehaviour{
	
	public int EnemyCount = 6;
	public int GoldCount;
	public Score Score;
	
	public virtual void Update () {
		if (EnemyCount <= 0) EndLevel ();
	}
	
	public virtual void EndLevel () {
		Score.TotalGold = GoldCount;
		DontDestroyOnLoad(GameObject.Find("Score"));
		
		Application.LoadLevel("end");
	}
}
