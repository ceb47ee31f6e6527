/*
 * Runs a shield pickup that is hidden at zero scale, placed at a random offset near the negative
 * of the player's vertical limit, and moved toward the player along negative z at the player's fly
 * speed each frame. Inside _openRange it eases up to full size. The first frame it falls within
 * the player's pickup range, it adds streak-weighted score, raises the streak, resizes the streak
 * text, may level the player up and set hasShield, swaps its pink child for its blue one, and
 * plays its sound. Both transforms are cached in Start, which Update relies on.
 */
using System;
using UnityEngine;

[Serializable]
public class shield : MonoBehaviour
{
	private Transform _thisTransform;
	private Transform _player;
	/// <summary>
	/// Latches after the first pickup, so score and streak change only once even while the object
	/// stays within range over later frames.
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
		transform.Find ("blue").gameObject.SetActive (false);
		// Scale zero hides the shield until Update enlarges it near the player.
		_thisTransform.localScale = Vector3.zero;
		
		float _valueY; 
		Vector3 _posY;
		Vector3 _rotY;
		float _valueX;
		Vector3 _posX;
		float _valueY2;
		Vector3 _posY2;
		
		
		
		// The starting height is _limitVertical from ControlsMouse, negated; a limit of 3 gives y
		// = -3.
		_valueY = ((ControlsMouse)_player.GetComponent (typeof(ControlsMouse)))._limitVertical * -1; 
		_posY = _thisTransform.position;
		_posY.y = _valueY; 
		_thisTransform.position = _posY;
		
		// Random yaw drawn from the inclusive range _minRotation to _maxRotation.
		_valueY = UnityEngine.Random.Range (_minRotation, _maxRotation);
		_rotY = _thisTransform.localEulerAngles;
		_rotY.y = _valueY;
		_thisTransform.localEulerAngles = _rotY;
		
		// Shifts x by a random amount between -_offsetX and _offsetX.
		_valueX = _thisTransform.position.x + UnityEngine.Random.Range (-_offsetX, _offsetX);
		_posX = _thisTransform.position;
		_posX.x = _valueX; 
		_thisTransform.position = _posX;
		
		// Adds up to _offsetY to the height set earlier.
		_valueY2 = _thisTransform.position.y + UnityEngine.Random.Range (0, _offsetY);
		_posY2 = _thisTransform.position;
		_posY2.y = _valueY2; 
		_thisTransform.position = _posY2;
	}
	
	void Update ()
	{
		// Reading _flySpeed each frame means a level-up also speeds up shields already moving.
		var _value = _thisTransform.position.z - ((Player)_player.GetComponent (typeof(Player)))._flySpeed * Time.deltaTime;
		Vector3 _pos = _thisTransform.position;
		_pos.z = _value;
		_thisTransform.position = _pos;
		
		// Eases toward unit scale by deltaTime*5 per frame while inside _openRange.
		if (Vector3.Distance (_thisTransform.position, _player.position) < _openRange)
			_thisTransform.localScale = Vector3.Lerp (_thisTransform.localScale, new Vector3 (1, 1, 1), Time.deltaTime * 5);
		
		if (Vector3.Distance (_thisTransform.position, _player.position) < ((Player)_player.GetComponent (typeof(Player)))._pickupRange && !_passed) {
			// Points use the streak before its increment: _scoreValue 100 and a streak of 5 add
			// 500, then the streak becomes 6.
			_passed = true;
			((Player)_player.GetComponent (typeof(Player)))._score = ((Player)_player.GetComponent (typeof(Player)))._score + _scoreValue * ((Player)_player.GetComponent (typeof(Player)))._streak; 
			((Player)_player.GetComponent (typeof(Player)))._scoreText.text = ((Player)_player.GetComponent (typeof(Player)))._score.ToString ();
			((Player)_player.GetComponent (typeof(Player)))._streak = ((Player)_player.GetComponent (typeof(Player)))._streak + 1;
			
			if (((Player)_player.GetComponent (typeof(Player)))._streak > 10) {
				// Streak 12 gives 0.09 + 0.12 = 0.21; past a streak of 31 the value goes over 0.4
				// and is capped by the check below.
				var _streakScale = 0.09f + ((Player)_player.GetComponent (typeof(Player)))._streak * 0.01f;
				Vector3 _scale = ((Player)_player.GetComponent (typeof(Player)))._streakText.transform.localScale;
				_scale.y = _streakScale; 
				((Player)_player.GetComponent (typeof(Player)))._streakText.transform.localScale = _scale; 
				
				
				Vector3 _scale2 = ((Player)_player.GetComponent (typeof(Player)))._streakText.transform.localScale; 
				_scale2.x = _streakScale; 
				((Player)_player.GetComponent (typeof(Player)))._streakText.transform.localScale = _scale2; 
			}
			
			// Applies at any streak, limiting the text's x and y scale to 0.4.
			if (((Player)_player.GetComponent (typeof(Player)))._streakText.transform.localScale.x > 0.4f) {
				var _maxScale = 0.4f;
				Vector3 _scale3 = ((Player)_player.GetComponent (typeof(Player)))._streakText.transform.localScale;
				_scale3.y = _maxScale; 
				((Player)_player.GetComponent (typeof(Player)))._streakText.transform.localScale = _scale3; 
				
				Vector3 _scale4 = ((Player)_player.GetComponent (typeof(Player)))._streakText.transform.localScale; 
				_scale4.x = _maxScale; 
				((Player)_player.GetComponent (typeof(Player)))._streakText.transform.localScale = _scale4; 
			}
			
			// The next threshold adds _scoreIncrement times the current level: a threshold of 500,
			// an increment of 250 and level 1 give 750 and then level 2. At most one level is
			// gained per pickup.
			if (((Player)_player.GetComponent (typeof(Player)))._score > ((Player)_player.GetComponent (typeof(Player)))._scoreToLevel) {
				((Player)_player.GetComponent (typeof(Player)))._scoreToLevel = ((Player)_player.GetComponent (typeof(Player)))._scoreToLevel + ((Player)_player.GetComponent (typeof(Player)))._scoreIncrement * ((Player)_player.GetComponent (typeof(Player)))._level;
				((Player)_player.GetComponent (typeof(Player)))._level = ((Player)_player.GetComponent (typeof(Player)))._level + 1;
				((Player)_player.GetComponent (typeof(Player)))._flySpeed = ((Player)_player.GetComponent (typeof(Player)))._flySpeed + ((Player)_player.GetComponent (typeof(Player)))._levelUpSpeed;
				((Player)_player.GetComponent (typeof(Player))).hasShield = true;
				Debug.Log ("shield var found");

				int i = 0; 
				var _newlevel = ((Player)_player.GetComponent (typeof(Player)))._levelUpEffects;
				// Instantiates each entry of _levelUpEffects once.
				while (i < _newlevel.Length) {
					Instantiate (_newlevel [i]);
					i++;
				}
			}
			// Swaps the visible child from pink to blue to mark the shield as collected.
			transform.Find ("pink").gameObject.SetActive (false);
			transform.Find ("blue").gameObject.SetActive (true);
			
			// The pitch becomes the streak times _streakPitch, held no lower than the current
			// pitch and, when _streakPitchMax is not below the current pitch, no higher than
			// _streakPitchMax.
			audio.pitch = Mathf.Clamp (((Player)_player.GetComponent(typeof(Player)))._streak * ((Player)_player.GetComponent(typeof(Player)))._streakPitch, 
			                           audio.pitch, ((Player)_player.GetComponent(typeof(Player)))._streakPitchMax);
			
			audio.Play ();
		}
	}
}
