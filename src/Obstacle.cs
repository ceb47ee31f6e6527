/*
 * Positions an obstacle once at spawn and then scrolls it toward the player. Start sets its
 * height, a random yaw, a random sideways offset and, optionally, a random mirror; Update moves it
 * along negative z at the player's fly speed.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{
	Transform _thisTransform;
	Transform _player;
	public float _minRotation;
	public float _maxRotation;
	public float obsicleHeight;
	public float _offset;
	public bool _flip;
	public float _slowDown = 5;

	// Use this for initialization
	void Start ()
	{
		_thisTransform = transform;

		_thisTransform.position = new Vector3 (_thisTransform.position.x, obsicleHeight, _thisTransform.position.z);

		_player = GameObject.FindGameObjectWithTag ("Player").transform;

		float upVertical;
		upVertical = _player.GetComponent<ControlsMouse>()._limitVertical * -1;

		Vector3 move = _thisTransform.position;
		move.y = upVertical;
		_thisTransform.position = move;
		
		float rand = Random.Range (_minRotation, _maxRotation);
		
		Vector3 newRotation = _thisTransform.localEulerAngles;
		newRotation.y = rand;
		_thisTransform.localEulerAngles = newRotation;

		float offSets = _thisTransform.position.x;
		// The float overload of Random.Range includes both ends, so an _offset of 2 shifts x by
		// anywhere from -2 to 2.
		offSets = offSets + Random.Range (-_offset, _offset);

		Vector3 offSetPos = _thisTransform.position;
		offSetPos.x = offSets;
		_thisTransform.position = offSetPos;

		transform.position = new Vector3 (transform.position.x, obsicleHeight, transform.position.z);

		// Mirrors only when Random.value is above 0.5, so roughly half of spawns.
		if(_flip == true && !(Random.value <= 0.5f)){

			float flip = _thisTransform.localScale.x * -1;

			Vector3 newScale = _thisTransform.localScale;
			newScale.x = flip;
			_thisTransform.localScale = newScale;
		}

	}
	
	// Update is called once per frame
	void Update ()
	{

		if(_player != null)
		{

			// A fly speed of 10 moves the obstacle 10 units per second at any frame rate.
			float newPos = _thisTransform.position.z - (_player.GetComponent<Player> ()._flySpeed) * Time.deltaTime;
			
			Vector3 move = _thisTransform.position;
			move.z = newPos;
			_thisTransform.position = move;

		}
		
	}
}
