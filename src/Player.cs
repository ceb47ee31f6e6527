/*
 * Drives the player. After a start-up delay it eases toward _targetPos, tilts by its offset from
 * that point, and runs the splash and boost particles. Triggers cost health, reset the streak and
 * shake the camera. Static fields carry Health and the streaks between scripts and scenes, and
 * Health is mirrored into PlayerPrefs. Flags switch on the shield, flame and blood effects, and
 * coroutines switch them off. Update starts each coroutine only when its object or counter shows
 * it is not already running. FixedUpdate fades the health display after a hit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 


[System.Serializable]

public class Player : MonoBehaviour
{
	public Transform _thisTransform;
	public string deadScene;
	/// <summary>
	/// Static, so the value carries across scenes until Awake resets it. Four 25-point hits take it
	/// from 100 to 0.
	/// </summary>
	public static int Health = 100;

	/// <summary>
	/// Seconds before the player gains control. Update counts it down.
	/// </summary>
	public double _controlDelay=2;
	public Transform[] _controlEffects;

	public GameObject GUI1;
	public int displayFor;
	public Transform spawnpoint;
	
	public GameObject particle;
	public float animTime = 0f;
	
	public static int currentStreak = 0;
	public static int bestStreak = 0;
	
	public static float spinning = 0f;
	public static float vertingLeft = 0f;
	public static float vertingRight = 0f;
	
	bool _control;
	
	
	public float _highSpeed=25;
	
	public Vector3 _targetPos;
	public float _sideSpeed=20;
	public float _flySpeed=1;
	public TextMesh _speedText;
	
	public float _pickupRange=1;
	
	public float _hurt;
	
	public Transform[] _boost;
	internal float _boostTime;
	
	public int _streak=1;
	public TextMesh _streakText;
	public float _streakPitch=0.05f;
	public float _streakPitchMax=1;
	public float _streakBonus=200;
	
	public ParticleSystem _crashEffect;
	public ParticleSystem _splashEffect;
	
	public float _score=0;
	public TextMesh _scoreText;
	
	public int _level=1;
	public int _scoreToLevel=5000;
	public int _scoreIncrement=2000;
	public float _levelUpSpeed=1;
	public Transform[] _levelUpEffects;
	
	public bool killSheep = false;
	public GameObject bloodFX;

	public bool hasShield = false;
	public GameObject shieldObj;
	public int shieldRunning = 0;
	public float shieldCount;

	public bool hasFlame = false;
	public GameObject myFlameObj;

	/// <summary>
	/// Restores full health only when earlier play left it at some value other than 100, and saves
	/// that to PlayerPrefs.
	/// </summary>
	public virtual void Awake() {
		if (Health != 100)
		{
			Health = 100;
			PlayerPrefs.SetInt("run time health", Player.Health);

			
		}
	}
	
	public virtual void Start () 
	{
		bloodFX.active = false;
		
		if (bestStreak != 0)
			bestStreak = 0;

		hasShield = false;
		shieldObj.active = false;
		hasFlame = false;
		myFlameObj.active = false;
		//bonus item related
		spinning = 0f;
		
		this.GUI1.guiTexture.enabled=false;

		_thisTransform=transform;
		_targetPos=_thisTransform.position;
		foreach(Transform _boostClone in _boost)
		{
			_boostClone.particleSystem.Stop();
		}
	
	}

	public virtual void Update () 
	{	
		// Mirrors the streak into statics each frame, so bestStreak keeps the highest streak since
		// Start zeroed it.
		currentStreak = _streak;
		
		DataCenter.score = (int)_score;
		
		if(currentStreak > bestStreak) {
			bestStreak = currentStreak;
		}
		
		((TextMesh)_scoreText.GetComponent(typeof(TextMesh))).text=_score.ToString();
		((TextMesh)_speedText.GetComponent(typeof(TextMesh))).text=_flySpeed.ToString();
		((TextMesh)_streakText.GetComponent(typeof(TextMesh))).text=_streak.ToString() + "X";

		//shrink streak Text
		if ( _streakText.transform.localScale.x > 0.1f)
		{
			// Both axes take the shrunk y scale, 0.005 smaller each frame, until x falls to 0.1.
			float shrunkScale = _streakText.transform.localScale.y - 0.005f;
			Vector3 streakScale = _streakText.transform.localScale;
			streakScale.y = shrunkScale;
			_streakText.transform.localScale = streakScale;
			streakScale = _streakText.transform.localScale;
			streakScale.x = shrunkScale;
			_streakText.transform.localScale = streakScale;
		}
		
		// turnOffShield sets shieldCount to 10 before its first yield, so the shieldCount check
		// below does not clear a shield that has just started. shieldRunning stops a second copy
		// of the coroutine.
		if(hasShield && shieldRunning == 0) {
			StartCoroutine(turnOffShield());
			Debug.Log("shield activated");
		}
		
		// The flame flag is set on any frame where the streak equals one of these values.
		if(_streak == 40 || _streak == 60 || _streak == 80 || _streak == 100 || _streak == 120 || _streak == 140) {
			hasFlame = true;
		}
		
		// turnOffFlame activates the flame object before it yields, and that stops this check from
		// starting a second copy.
		if(hasFlame && !myFlameObj.active) {
			StartCoroutine(turnOffFlame());
			Debug.Log("flame activated");
		}
		
		if(killSheep && !bloodFX.active) {
			StartCoroutine(DeadSheep());
		}
		
		if(shieldCount <= 0)
		{
			shieldObj.active = false;
			hasShield = false;
		}
		
		// While the delay runs, Update does no movement. On the frame control begins, each control
		// effect is spawned once.
		if(_controlDelay>0)
		{
			_controlDelay-=Time.deltaTime;
			
		}else{
			
			if(!_control)
			{
				_control=true;
				foreach(Transform _controlEffectsClone in _controlEffects)
				{
					Instantiate(_controlEffectsClone);
				}
			}else{
				
				if(_hurt>0)
				{	
						
					_hurt-=Time.deltaTime;
					// Spins about world X, slowing as _hurt falls from 1 to 0 over one second.
					_thisTransform.Rotate(Vector3.right*600*_hurt*Time.deltaTime,Space.World);
				}else{
				
					
					// Closes a fraction Time.deltaTime*_sideSpeed of the gap each frame: 0.02 × 20
					// = 0.4 of the gap.
					_thisTransform.position=Vector3.Lerp(_thisTransform.position,_targetPos,Time.deltaTime*_sideSpeed);
					
					
					//Splash Effects
					if(_thisTransform.position.y>=-1)
					{
						// The splash emits only while the player is at or above y = -1, and its x
						// follows the player.
						_splashEffect.enableEmission=true;
						Vector3 splashPos = _splashEffect.transform.position;
						splashPos.x = _thisTransform.position.x;
						_splashEffect.transform.position = splashPos;
					
					}else{
						_splashEffect.enableEmission=false;	
					}
					
					//Mesh Lerp
					Vector3 meshAngles = _thisTransform.localEulerAngles;
					// Tilt follows the offset from the target: 0.5 units right of it gives 1° of
					// yaw and 10° of roll. Each axis is written back before the next one is read.
					meshAngles.x = (_thisTransform.position.y-_targetPos.y)*20;
					_thisTransform.localEulerAngles = meshAngles;
					meshAngles = _thisTransform.localEulerAngles;
					meshAngles.y = (_thisTransform.position.x-_targetPos.x)*2;
					_thisTransform.localEulerAngles = meshAngles;
					meshAngles = _thisTransform.localEulerAngles;
					meshAngles.z = (_thisTransform.position.x-_targetPos.x)*20;
					_thisTransform.localEulerAngles = meshAngles;
				}
				
				//Stop Particle Boost
				if(_boostTime>0){
					_boostTime -= Time.deltaTime;	
				}else{
					// A value of exactly zero skips this branch. Once the count has gone below
					// zero, the boost particles are stopped on every frame.
					if(_boostTime!=0)
					{				
					foreach(Transform _boostClone2 in _boost)
							{
								_boostClone2.particleSystem.Stop();
							}
					}
					
				}
				
				
				
				
			}
		}
		
		
	}
	
	/// <summary>
	/// Runs as a coroutine. Any trigger not tagged "spin" hurts, unless a hurt is already playing
	/// out or a shield or flame is up. A "shield" pickup sets the flag first, so touching it never
	/// hurts.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other) 
	{
		
		if(other.gameObject.tag != "spin") {
			
		    if (other.gameObject.tag == "shield")
		    {
		      hasShield = true;
		    }
		    
			if(_hurt<=0 && !hasShield && !hasFlame)
			{	
				_hurt=1;
				
				_streak=1; //initialize streak 
				Health -= 25;
				PlayerPrefs.SetInt("run time health", Player.Health);
				
				// The main camera needs a Shake component for this line.
				Camera.main.GetComponent<Shake>()._shake=1;
				Handheld.Vibrate();
		
				//display health 
				this.GUI1.guiTexture.enabled = true;
					// A value of -1 holds off the FixedUpdate fade until the wait below ends.
					animTime = -1f;
	
				yield return new WaitForSeconds(displayFor);
				animTime = 0f;
				
				
				// The death check and the crash effect run only after the displayFor wait.
				if(Health <= 0)
					{	
						Application.LoadLevel(deadScene);
						
				
					}
		
				//crash effects
				_crashEffect.transform.position=_thisTransform.position;
				_crashEffect.Play();
				_crashEffect.audio.Play();
			}
		}
	}
	public virtual void FixedUpdate () {
        	if (!this.GUI1.guiTexture.enabled) return;
        	if (animTime < 0) return;
        	animTime += Time.deltaTime;
        	// Alpha falls linearly over three seconds: animTime 1.5 gives 0.5. Once alpha goes
        	// negative, the texture is hidden with alpha reset to 1 for the next hit.
        	float fadeAlpha =  1-((animTime / 3)) ;
        	Color col = GUI1.guiTexture.color;
     		col.a = fadeAlpha;
     		GUI1.guiTexture.color = col;
			
			if(GUI1.guiTexture.color.a < 0) {
        	Color col2 = GUI1.guiTexture.color;
     		col2.a = 1f;
     		GUI1.guiTexture.color = col2;
			this.GUI1.guiTexture.enabled=false;
					
		}
	}
	
	/// <summary>
	/// Counts shieldCount down from 10, one second per step, and writes each value to PlayerPrefs.
	/// At the end it clears shieldRunning and the shield.
	/// </summary>
	public virtual IEnumerator turnOffShield() {
		shieldRunning = 1;
		shieldObj.active = true;
		shieldCount = 10;
		PlayerPrefs.SetInt("run time shield time", (int)shieldCount);
		yield return new WaitForSeconds(1);
		shieldCount = 9;
		PlayerPrefs.SetInt("run time shield time", (int)shieldCount);
		yield return new WaitForSeconds(1);
		shieldCount = 8;
		PlayerPrefs.SetInt("run time shield time", (int)shieldCount);
		yield return new WaitForSeconds(1);
		shieldCount = 7;
		PlayerPrefs.SetInt("run time shield time", (int)shieldCount);
		yield return new WaitForSeconds(1);
		shieldCount = 6;
		PlayerPrefs.SetInt("run time shield time", (int)shieldCount);
		yield return new WaitForSeconds(1);
		shieldCount = 5;
		PlayerPrefs.SetInt("run time shield time", (int)shieldCount);
		yield return new WaitForSeconds(1);
		shieldCount = 4;
		PlayerPrefs.SetInt("run time shield time", (int)shieldCount);
		yield return new WaitForSeconds(1);
		shieldCount = 3;
		PlayerPrefs.SetInt("run time shield time", (int)shieldCount);
		yield return new WaitForSeconds(1);
		shieldCount = 2;
		PlayerPrefs.SetInt("run time shield time", (int)shieldCount);
		yield return new WaitForSeconds(1);
		shieldCount = 1;
		PlayerPrefs.SetInt("run time shield time", (int)shieldCount);
		yield return new WaitForSeconds(1);
		PlayerPrefs.SetInt("run time shield time", (int)shieldCount);
		shieldRunning = 0;
		shieldCount = 0;
		PlayerPrefs.SetInt("run time shield time", (int)shieldCount);
		shieldObj.active = false;
		hasShield = false;
	}
	
	public virtual IEnumerator turnOffFlame() {
		myFlameObj.active = true;

		yield return new WaitForSeconds(10);
		
		myFlameObj.active = false;
		hasFlame = false;
		Debug.Log("flame decativated");

	}
	
	public virtual IEnumerator DeadSheep() {
		float secondsToWait;
		// The blood shows for 10/_flySpeed seconds: 5 seconds at speed 2.
		secondsToWait = 10 / _flySpeed;
		bloodFX.active = true;

		yield return new WaitForSeconds(secondsToWait);
		
		killSheep = false;
		bloodFX.active = false;
	}
}
