/*
 * Spawns obstacle or ring prefabs at this object's position, spaced by distance the player has
 * flown rather than by time. Update switches between a "rings" section and an "obstacles" section.
 * Each section lasts a random flown distance and sets how far apart its spawns are.
 */
using UnityEngine;

[System.Serializable]

public class Dispenser : MonoBehaviour
{
	Transform _thisTransform;
	Transform _player;
	public int _level=1;
	public int _pointsToLevel=5000;
	public int _pointsIncrement=2000;

	public Transform[] _obstacles;
	public float _obstaclesRate;
	/// <summary>
	/// Distance flown since the last spawn. Start sets it to _obstaclesRate, so the first Update
	/// spawns at once.
	/// </summary>
	float _obstaclesRateCount;
	public float _LimitHorizontal;
	public float _LimitVertical;
	
	public Transform[] _rings;
	public float _changeSection=5;
	public string _section= "rings";
	
	public virtual void Start () 
	{
		_thisTransform=transform;
		_player=GameObject.FindGameObjectWithTag("Player").transform;
		_obstaclesRateCount=_obstaclesRate;

	}
	
	public virtual void Update () 
	{
		if(_changeSection>0)
		{
			// Counts down by flown distance: _flySpeed 5 held for 2 seconds removes 10.
			_changeSection-=((Player)_player.GetComponent(typeof(Player)))._flySpeed*Time.deltaTime;
			
		}else{
			
			// The integer Range leaves out its upper bound, so the next section spans 30 to 49
			// units.
			_changeSection=Random.Range(30,50);
			if(_section=="rings")
			{
				_section="obstacles";
				// Obstacles spawn every 20 units flown and rings every 10, because this rate
				// serves both sections.
				_obstaclesRate=20;
			}else{
				_section="rings";
				_obstaclesRate=10;
			}
			
		}
		_obstaclesRateCount+=((Player)_player.GetComponent(typeof(Player)))._flySpeed*Time.deltaTime;
		if(_obstaclesRateCount>=_obstaclesRate)
		{
			_obstaclesRateCount=0;
			if(_section=="obstacles")
			{
				// The integer Range leaves the length out, so it picks any prefab index.
				Instantiate(_obstacles[Random.Range(0,_obstacles.Length)],_thisTransform.position,Quaternion.identity);
				
			}else if(_section=="rings")
			{
				Instantiate(_rings[Random.Range(0,_rings.Length)],_thisTransform.position,Quaternion.identity);
			}
			
		}
	}
	
	/// <summary>
	/// Draws the ±limit rectangle around the world origin, at the dispenser's own depth.
	/// </summary>
	public virtual void OnDrawGizmos () 
	{
		//Draw System Limits
	
		Gizmos.DrawLine(new Vector3(-_LimitHorizontal,_LimitVertical,transform.position.z),new Vector3(_LimitHorizontal,_LimitVertical,transform.position.z));
		Gizmos.DrawLine(new Vector3(_LimitHorizontal,_LimitVertical,transform.position.z),new Vector3(_LimitHorizontal,-_LimitVertical,transform.position.z));
		Gizmos.DrawLine(new Vector3(_LimitHorizontal,-_LimitVertical,transform.position.z),new Vector3(-_LimitHorizontal,-_LimitVertical,transform.position.z));
		Gizmos.DrawLine(new Vector3(-_LimitHorizontal,-_LimitVertical,transform.position.z),new Vector3(-_LimitHorizontal,_LimitVertical,transform.position.z));
		
	}
	
	
}
