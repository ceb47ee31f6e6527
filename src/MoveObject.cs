using UnityEngine;
using System.Collections; //Neccessary to obtain the IEnumerator interface (used with Yield)

public class MoveObject : MonoBehaviour
{
	// Private members
	private Transform _thisTransform;
	
	// Public members
	public Vector3 _enterPos;
	public float _enterDelay = 1;
	public float _enterSpeed = 1;
	public float _enterSpin = 150;
	public float _disableAfter = 2;
	

	// Use this for initialization
	void Start () 
	{
		this._thisTransform = transform; //Cache the transform
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Enter delay.
		if(_enterDelay > 0) this._enterDelay -= Time.deltaTime;
		
		//When the delay ends
		else{ 
			
			//Move towards the enter position.
			_thisTransform.position = Vector3.Lerp(_thisTransform.position, _enterPos, _enterSpeed * Time.deltaTime);
			
			//Spin while lerping based on distance from target
			var spinSpeed = Vector3.Distance(_thisTransform.position, _enterPos) * _enterSpin;
			var updatedTransform = _thisTransform.localEulerAngles;
			updatedTransform.z = spinSpeed;
			_thisTransform.localEulerAngles = updatedTransform;
		}
		
		//Disable the item after X seconds.
		this._disableAfter -= Time.deltaTime;
		// Disabling stops Update, which freezes the object wherever it is, even partway through
		// its entry.
		if (this._disableAfter <= 0) this.enabled = false;
	}
}
