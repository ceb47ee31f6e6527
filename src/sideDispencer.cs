/*
 * Spawns prefabs at this object's position, alternating between an obstacle section and a ring
 * section. The section countdown and the spawn counter both advance by the player's fly speed
 * times frame time, so lengths are measured in distance flown, not seconds. Editor gizmos outline
 * the horizontal and vertical limits.
 */
using System;
using UnityEngine;

[System.Serializable]
public class sideDispencer : MonoBehaviour
{
	private Transform _thisTransform;
	private Transform _player;
	public int _level = 1;
	public int _pointsToLevel = 5000;
	public int _pointsIncrement = 2000;
	public Transform[] _obstacles;
	public float _obstaclesRate;
	private float _obstaclesRateCount;
	public float _LimitHorizontal;
	public float _LimitVertical;
	public int rateOne;
	public int rateTwo;
	public Transform[] _rings;
	public float _changeSection = 5;
	public string _section = "rings";



	public virtual void Start()
	{
		_thisTransform = gameObject.transform;
		// Requires an object tagged Player that carries a Player component, which Update reads
		// every frame.
		_player = GameObject.FindGameObjectWithTag("Player").transform;
		// Starting the counter at the full interval makes the first spawn happen on the first
		// Update.
		_obstaclesRateCount = _obstaclesRate;
	}

	public virtual void Update()
	{
		if (_changeSection <= 0)
		{
			// Integer Range excludes its upper bound, so new sections last 30 to 49 units; the
			// initial 5 gives a short first ring section.
			_changeSection = UnityEngine.Random.Range(30, 50);
			if (_section == "rings")
			{
				_section = "obstacles";
				_obstaclesRate = rateOne;
			}
			else
			{
				_section = "rings";
				_obstaclesRate = rateTwo;
			}
		}
		else
		{
			_changeSection -= ((Player) _player.GetComponent(typeof(Player)))._flySpeed * Time.deltaTime;
		}

		_obstaclesRateCount += ((Player) _player.GetComponent(typeof(Player)))._flySpeed * Time.deltaTime;
		if (_obstaclesRateCount >= _obstaclesRate)
		{
			_obstaclesRateCount = 0;
			if (_section == "obstacles")
			{
				// Each prefab array must hold at least one entry; the exclusive upper bound keeps
				// the random index inside it.
				UnityEngine.Object.Instantiate(_obstacles[UnityEngine.Random.Range(0, _obstacles.Length)], _thisTransform.position, Quaternion.identity);
			}
			else if (_section == "rings")
			{
				UnityEngine.Object.Instantiate(_rings[UnityEngine.Random.Range(0, _rings.Length)], _thisTransform.position, Quaternion.identity);
			}
		}
	}

	public virtual void OnDrawGizmos()
	{
		Gizmos.DrawLine(new Vector3(- _LimitHorizontal, _LimitVertical, transform.position.z), new Vector3(_LimitHorizontal, _LimitVertical, transform.position.z));
		Gizmos.DrawLine(new Vector3(_LimitHorizontal, _LimitVertical, transform.position.z), new Vector3(_LimitHorizontal, - _LimitVertical, transform.position.z));
		Gizmos.DrawLine(new Vector3(_LimitHorizontal, - _LimitVertical, transform.position.z), new Vector3(- _LimitHorizontal, - _LimitVertical, transform.position.z));
		Gizmos.DrawLine(new Vector3(- _LimitHorizontal, - _LimitVertical, transform.position.z), new Vector3(- _LimitHorizontal, _LimitVertical, transform.position.z));
	}
}
