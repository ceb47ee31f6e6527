/*
 * Gold total that LevelStatus writes before "end" loads.
 */
using UnityEngine;

[System.Serializable]

public class Score : MonoBehaviour
{
	public int TotalGold = 0;
}
