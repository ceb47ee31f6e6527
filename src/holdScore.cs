/*
 * Survives scene loads. Each frame it copies the assigned player's score and the static best
 * streak into statics, and Start zeroes the score.
 */
using UnityEngine;

[System.Serializable]

public class holdScore : MonoBehaviour{
	
	public static int currentScore;
	public static int currentStreak;
	public static int bestStreakScore;
	public Player player;
	
	public virtual void Awake () {
		
		DontDestroyOnLoad(transform.gameObject);
	
	}
	
	public virtual void Start () {
	
		if (currentScore != 0)
			currentScore = 0;
			
	}
	
	public virtual void Update () {
	
		currentScore = (int)player._score;
		bestStreakScore = Player.bestStreak;
		
	}
	

}
