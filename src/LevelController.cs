/*
 * Caches its own transform and the Player-tagged transform in Start. Update is empty, and the
 * level fields are not read here.
 */
using UnityEngine;

[System.Serializable]

public class LevelController : MonoBehaviour
{
	Transform _thisTransform;
	Transform _player;

	public int _level=1;
	public int _coinsToLevel=5000;
	public int _coinsIncrement=2000;
	
	public virtual void Start () 
	{
		_thisTransform=transform;
		_player=GameObject.FindGameObjectWithTag("Player").transform;

	}
	
	public virtual void Update () 
	{	
	}
}
