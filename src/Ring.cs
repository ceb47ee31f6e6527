/*
 * Runs a collectible ring that slides toward the player and scores once when the player comes
 * within pickup range. Start hides the ring at zero scale and places it at the player's lowest
 * reachable height, with a random yaw and random sideways and upward offsets. Update moves it
 * along -Z at the Player's _flySpeed and grows it inside _openRange. On pickup it updates score,
 * streak and level on Player, swaps the Yellow child for Green, and plays its sound.
 */
using UnityEngine;

[System.Serializable]
public class Ring : MonoBehaviour
{
	private Transform _thisTransform;
	private Transform _player;
	/// <summary>
	/// Set on first pickup so a ring stays in range for several frames but scores only once.
	/// </summary>
	private bool _passed;
	
	public GameObject collectParticle;
	
	public float _openRange = 10.0f;
	private bool _opened;
	
	public float _minRotation;
	public float _maxRotation;
	
	public float _offsetX;
	public float _offsetY;
	
	public float _speedUp = 5.0f;
	
	public float _scoreValue = 100.0f;
	
	public void Start ()
	{
		_thisTransform = transform;
		_player =  GameObject.FindGameObjectWithTag("Player").transform;
		
		transform.Find("Green").gameObject.SetActive(false);
		_thisTransform.localScale = Vector3.zero;
		
		// The vertical limit is negated, so a limit of 8 puts the ring at y = -8, and the random Y
		// offset below can only raise it.
		float minY = ((ControlsMouse) _player.GetComponent(typeof(ControlsMouse)))._limitVertical * -1.0f;
		_thisTransform.position = new Vector3(_thisTransform.position.x,minY,_thisTransform.position.z);
		
		float random = Random.Range(_minRotation,_maxRotation);
		_thisTransform.localEulerAngles = new Vector3(_thisTransform.localEulerAngles.x, random,_thisTransform.localEulerAngles.z);
		
		float ofsetRandomX = _thisTransform.position.x + Random.Range(-_offsetX,_offsetX);
		_thisTransform.position = new Vector3(ofsetRandomX, _thisTransform.position.y,_thisTransform.position.z);
		
		float ofsetRandomY = _thisTransform.position.y + Random.Range(0.0f,_offsetY);
		_thisTransform.position = new Vector3(_thisTransform.position.x, ofsetRandomY,_thisTransform.position.z);
	}
	
	public void Update ()
	{
		float _position = _thisTransform.position.z;
		// The ring moves toward the player, so raising _flySpeed brings rings in sooner.
		float _newPosition = _position - ((Player) _player.GetComponent(typeof(Player)))._flySpeed * Time.deltaTime;
		_thisTransform.position = new Vector3(_thisTransform.position.x,_thisTransform.position.y,_newPosition);
				
		if(Vector3.Distance(_thisTransform.position,_player.position) < _openRange)
		{
       		_thisTransform.localScale = Vector3.Lerp(_thisTransform.localScale,new Vector3(1.0f,1.0f,1.0f),Time.deltaTime*5);
		}
		
		if(Vector3.Distance(_thisTransform.position,_player.position) < ((Player) _player.GetComponent(typeof(Player)))._pickupRange
			&& _passed==false)
		{
			_passed=true;
			
			// The score added next uses the streak before its increment: _scoreValue 100 with
			// _streak 3 adds 300, then the streak becomes 4.
			Instantiate(collectParticle, transform.position,transform.rotation);
			
			((Player) _player.GetComponent(typeof(Player)))._score = ((Player) _player.GetComponent(typeof(Player)))._score + (_scoreValue*((Player) _player.GetComponent(typeof(Player)))._streak);
			((Player) _player.GetComponent(typeof(Player)))._scoreText.text = ((Player) _player.GetComponent(typeof(Player)))._score.ToString();
			
			((Player) _player.GetComponent(typeof(Player)))._streak = ((Player) _player.GetComponent(typeof(Player)))._streak + 1;
			
			if(((Player) _player.GetComponent(typeof(Player)))._streak > 10)
			{
				// Streak 11 gives a scale of 0.2, and the next check caps the scale at 0.4.
				float streakScale = 0.09f + ((Player) _player.GetComponent(typeof(Player)))._streak*0.01f;
				((Player) _player.GetComponent(typeof(Player)))._streakText.transform.localScale = new Vector3(streakScale,streakScale,((Player) _player.GetComponent(typeof(Player)))._streakText.transform.localScale.z);
			}
			
			if(((Player) _player.GetComponent(typeof(Player)))._streakText.transform.localScale.x > 0.4f)
			{
				float streakScale = 0.4f;
				((Player) _player.GetComponent(typeof(Player)))._streakText.transform.localScale = new Vector3(streakScale,streakScale,((Player) _player.GetComponent(typeof(Player)))._streakText.transform.localScale.z);
			}
			
			// The threshold grows by _scoreIncrement times the level before the level rises:
			// threshold 1000, increment 500 and level 2 give 2000 and level 3. One level at most
			// is gained per pickup.
			if(((Player) _player.GetComponent(typeof(Player)))._score > ((Player) _player.GetComponent(typeof(Player)))._scoreToLevel)
			{
				((Player) _player.GetComponent(typeof(Player)))._scoreToLevel = ((Player) _player.GetComponent(typeof(Player)))._scoreToLevel + ((Player) _player.GetComponent(typeof(Player)))._scoreIncrement*((Player) _player.GetComponent(typeof(Player)))._level;
				((Player) _player.GetComponent(typeof(Player)))._level = ((Player) _player.GetComponent(typeof(Player)))._level + 1;
				((Player) _player.GetComponent(typeof(Player)))._flySpeed = ((Player) _player.GetComponent(typeof(Player)))._flySpeed + ((Player) _player.GetComponent(typeof(Player)))._levelUpSpeed;
				
				foreach (var effect in ((Player) _player.GetComponent(typeof(Player)))._levelUpEffects) Instantiate(effect);
			}
			
			transform.Find("Yellow").gameObject.SetActive(false);
			transform.Find("Green").gameObject.SetActive(true);
			
			// The current pitch is the lower bound, so while under _streakPitchMax a pickup never
			// lowers it.
			audio.pitch = Mathf.Clamp(((Player) _player.GetComponent(typeof(Player)))._streak*((Player) _player.GetComponent(typeof(Player)))._streakPitch, audio.pitch, ((Player) _player.GetComponent(typeof(Player)))._streakPitchMax);
			
			audio.Play();
		}
	
	}
}
