/*
 * Drives a pickup that starts hidden at zero scale, is placed at a random spot near the negative
 * of the player's vertical limit, and then slides toward the player along negative z each frame at
 * the player's current fly speed. It grows to full size once it is within _openRange. On the first
 * frame it comes within the player's pickup range, it updates the Player component's score,
 * streak, streak text size, level, speed and hasFlame flag, swaps its white child for its red one,
 * and plays its sound at a streak-based pitch. Start must run before Update, because Start caches
 * both transforms.
 */
using System;
using UnityEngine;

[Serializable]
public class flameTrigger : MonoBehaviour
{
	private Transform _thisTransform;
	private Transform _player;
	/// <summary>
	/// Set on the first pickup so the scoring block runs only once per object, even though the
	/// object stays in range for several frames.
	/// </summary>
	private bool _passed;
	public float _openRange = 10;

	private bool _opened;
	public float _minRotation;
	public float _maxRotation;
	public float _offsetX;
	public float _offsetY;
	public float _speedUp = 5;
	public float _scoreValue = 100;

	void Start ()
	{
		_thisTransform = transform;
		_player = GameObject.FindGameObjectWithTag ("Player").transform;
		transform.Find ("red").gameObject.SetActive (false);
		// Zero scale keeps the object invisible until Update grows it inside _openRange.
		_thisTransform.localScale = Vector3.zero;
		
		float _valueY; 
		Vector3 _posY;
		Vector3 _rotY;
		float _valueX;
		Vector3 _posX;
		float _valueY2;
		Vector3 _posY2;

		
		
		// The base height is the negative of ControlsMouse._limitVertical; for example, a limit of
		// 4 puts the object at y = -4 before the random raise below.
		_valueY = ((ControlsMouse)_player.GetComponent (typeof(ControlsMouse)))._limitVertical * -1; 
		_posY = _thisTransform.position;
		_posY.y = _valueY; 
		_thisTransform.position = _posY;

		// Random yaw between _minRotation and _maxRotation, both inclusive.
		_valueY = UnityEngine.Random.Range (_minRotation, _maxRotation);
		_rotY = _thisTransform.localEulerAngles;
		_rotY.y = _valueY;
		_thisTransform.localEulerAngles = _rotY;

		_valueX = _thisTransform.position.x + UnityEngine.Random.Range (-_offsetX, _offsetX);
		_posX = _thisTransform.position;
		_posX.x = _valueX; 
		_thisTransform.position = _posX;

		// Raises the object by up to _offsetY from the base height set above, so a non-negative
		// _offsetY never moves it lower.
		_valueY2 = _thisTransform.position.y + UnityEngine.Random.Range (0, _offsetY);
		_posY2 = _thisTransform.position;
		_posY2.y = _valueY2; 
		_thisTransform.position = _posY2;
	}

	void Update ()
	{
		// _flySpeed is read every frame, so a level-up that raises it also speeds up objects
		// already in flight.
		var _value = _thisTransform.position.z - ((Player)_player.GetComponent (typeof(Player)))._flySpeed * Time.deltaTime;
		Vector3 _pos = _thisTransform.position;
		_pos.z = _value;
		_thisTransform.position = _pos;

		// Lerp with a factor of deltaTime*5 eases the scale toward one; the scale approaches one
		// but is not set to it exactly.
		if (Vector3.Distance (_thisTransform.position, _player.position) < _openRange)
			_thisTransform.localScale = Vector3.Lerp (_thisTransform.localScale, new Vector3 (1, 1, 1), Time.deltaTime * 5);

		if (Vector3.Distance (_thisTransform.position, _player.position) < ((Player)_player.GetComponent (typeof(Player)))._pickupRange && !_passed) {
			// The score gain uses the streak before it is incremented: a streak of 3 and a
			// _scoreValue of 100 add 300, and then the streak becomes 4.
			_passed = true;
			((Player)_player.GetComponent (typeof(Player)))._score = ((Player)_player.GetComponent (typeof(Player)))._score + _scoreValue * ((Player)_player.GetComponent (typeof(Player)))._streak; 
			((Player)_player.GetComponent (typeof(Player)))._scoreText.text = ((Player)_player.GetComponent (typeof(Player)))._score.ToString ();
			((Player)_player.GetComponent (typeof(Player)))._streak = ((Player)_player.GetComponent (typeof(Player)))._streak + 1;

			if (((Player)_player.GetComponent (typeof(Player)))._streak > 10) {
				// A streak of 11 gives 0.09 + 0.11 = 0.20 and a streak of 31 gives 0.40; from 32
				// on, the result exceeds 0.4 and the next check cuts it back.
				var _streakScale = 0.09f + ((Player)_player.GetComponent (typeof(Player)))._streak * 0.01f;
				Vector3 _scale = ((Player)_player.GetComponent (typeof(Player)))._streakText.transform.localScale;
				_scale.y = _streakScale; 
				((Player)_player.GetComponent (typeof(Player)))._streakText.transform.localScale = _scale; 

				
				Vector3 _scale2 = ((Player)_player.GetComponent (typeof(Player)))._streakText.transform.localScale; 
				_scale2.x = _streakScale; 
				((Player)_player.GetComponent (typeof(Player)))._streakText.transform.localScale = _scale2; 
			}
			
			// This check runs whatever the streak is, capping the streak text's x and y scale at
			// 0.4.
			if (((Player)_player.GetComponent (typeof(Player)))._streakText.transform.localScale.x > 0.4f) {
				var _maxScale = 0.4f;
				Vector3 _scale3 = ((Player)_player.GetComponent (typeof(Player)))._streakText.transform.localScale;
				_scale3.y = _maxScale; 
				((Player)_player.GetComponent (typeof(Player)))._streakText.transform.localScale = _scale3; 
				
				Vector3 _scale4 = ((Player)_player.GetComponent (typeof(Player)))._streakText.transform.localScale; 
				_scale4.x = _maxScale; 
				((Player)_player.GetComponent (typeof(Player)))._streakText.transform.localScale = _scale4; 
			}

			// The threshold rises by _scoreIncrement times the level before the level is
			// incremented: a threshold of 1000, an increment of 500 and level 2 give a new
			// threshold of 2000 and level 3. Only one level is gained per pickup, however far the
			// score passed the threshold.
			if (((Player)_player.GetComponent (typeof(Player)))._score > ((Player)_player.GetComponent (typeof(Player)))._scoreToLevel) {
				((Player)_player.GetComponent (typeof(Player)))._scoreToLevel = ((Player)_player.GetComponent (typeof(Player)))._scoreToLevel + ((Player)_player.GetComponent (typeof(Player)))._scoreIncrement * ((Player)_player.GetComponent (typeof(Player)))._level;
				((Player)_player.GetComponent (typeof(Player)))._level = ((Player)_player.GetComponent (typeof(Player)))._level + 1;
				((Player)_player.GetComponent (typeof(Player)))._flySpeed = ((Player)_player.GetComponent (typeof(Player)))._flySpeed + ((Player)_player.GetComponent (typeof(Player)))._levelUpSpeed;
				((Player)_player.GetComponent (typeof(Player))).hasFlame = true;
				Debug.Log ("flame var found");

				int i = 0; 
				var _newlevel = ((Player)_player.GetComponent (typeof(Player)))._levelUpEffects;
				// Spawns one copy of each prefab in _levelUpEffects.
				while (i < _newlevel.Length) {
					Instantiate (_newlevel [i]);
					i++;
				}
			}
			transform.Find ("white").gameObject.SetActive (false);
			transform.Find ("red").gameObject.SetActive (true);
			
			// The target pitch is the streak times _streakPitch. It is raised to the current pitch
			// if lower and, when _streakPitchMax is at least the current pitch, capped there, so
			// the pitch only climbs with the streak.
			audio.pitch = Mathf.Clamp (((Player)_player.GetComponent(typeof(Player)))._streak * ((Player)_player.GetComponent(typeof(Player)))._streakPitch, 
			                           audio.pitch, ((Player)_player.GetComponent(typeof(Player)))._streakPitchMax);
			
			audio.Play ();
		}
	}
}
