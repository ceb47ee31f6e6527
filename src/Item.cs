using UnityEngine;

public class Item : MonoBehaviour 
{
	// Private members
	private Transform _thisTransform;
	private Transform _player;
	private bool _passed;
	
	// Public members
	public float _minRotation;
	public float _maxRotation;
	public float _offsetX;
	public float _offsetY;
	public float _speedUp = 5;
	public float _scoreValue = 100;
	
	// Use this for initialization
	void Start () 
	{
		this._thisTransform = transform; //Cache the transform
		this._player = GameObject.FindGameObjectWithTag("Player").transform; //Cache the player
		// Scale starts at zero, so the item stays invisible unless something else scales it up.
		this._thisTransform.localScale = Vector3.zero;
		
		//Set the position of y to the inverted vertical limit of the player
		var targetY = ((ControlsMouse)_player.GetComponent (typeof(ControlsMouse)))._limitVertical *-1;
		var targetPosition = _thisTransform.position;
		targetPosition.y = targetY;
		_thisTransform.position = targetPosition;
		
		//Random rotation between minRot and maxRot
		var ranRotY = Random.Range(_minRotation, _maxRotation);
		var updatedTransform = _thisTransform.localEulerAngles;
		updatedTransform.y = ranRotY;
		_thisTransform.localEulerAngles = updatedTransform;
		
		//Random offset between x and y
		var newX = _thisTransform.position.x + Random.Range(-_offsetX, _offsetX);
		var updatedPosition = _thisTransform.position;
		updatedPosition.x = newX;
		_thisTransform.position = updatedPosition;
		
		// The y offset only ever rises from that base, from 0 up to _offsetY.
		var newY = _thisTransform.position.y + Random.Range(0, _offsetY);
		var updatedPositionY = _thisTransform.position;
		updatedPositionY.y = newY;
		_thisTransform.position = updatedPositionY;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//When the player is within range of the item (Pick Up)
		if(Vector3.Distance(this._thisTransform.position, _player.position) < ((Player)_player.GetComponent (typeof(Player)))._pickupRange && !_passed)
		{	
			_passed = true;
			
			//Update the player score
			((Player)_player.GetComponent (typeof(Player)))._score = ((Player)_player.GetComponent (typeof(Player)))._score + (_scoreValue * ((Player)_player.GetComponent (typeof(Player)))._streak);
			((Player)_player.GetComponent (typeof(Player)))._scoreText.text = ((Player)_player.GetComponent (typeof(Player)))._score.ToString();
			
			//Update the player streak
			((Player)_player.GetComponent (typeof(Player)))._streak = ((Player)_player.GetComponent (typeof(Player)))._streak + 1;
			
			//If the player score is greater than the thershold for level up
			if(((Player)_player.GetComponent (typeof(Player)))._score > ((Player)_player.GetComponent (typeof(Player)))._scoreToLevel)
			{
				//Update the player score to level
				((Player)_player.GetComponent (typeof(Player)))._scoreToLevel = ((Player)_player.GetComponent (typeof(Player)))._scoreToLevel + ((Player)_player.GetComponent (typeof(Player)))._scoreIncrement * ((Player)_player.GetComponent (typeof(Player)))._level;
				
				//Update the player level
				((Player)_player.GetComponent (typeof(Player)))._level = ((Player)_player.GetComponent (typeof(Player)))._level + 1;
				
				//Update the player speed.
				((Player)_player.GetComponent (typeof(Player)))._flySpeed = ((Player)_player.GetComponent (typeof(Player)))._flySpeed + ((Player)_player.GetComponent (typeof(Player)))._levelUpSpeed;
				
				//Spawn all of the effects upon level up on the player.
				foreach(Transform effect in ((Player)_player.GetComponent (typeof(Player)))._levelUpEffects)
				{
				// The effects are spawned at their prefab positions, not placed on the player.
				Instantiate(effect);
				}
			}
			
			//Clean up the pickup!
			Destroy(this.gameObject);	
		}
	}
}
