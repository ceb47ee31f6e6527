using UnityEngine;
using System.Collections;		//Neccessary to obtain the IEnumerator interface

public class Float : MonoBehaviour
{
	// Private Members
	private Transform _thisTransform;
	
	//Public Members
	public float _floatRange = 1;
	public float _floatSpeed = 1;
	public float _rotateRange = 10;
	public float _rotateSpeed = 1;
	
	// Use this for initialization
	void Start () 
	{
		_thisTransform = transform; //Cache the transform
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Float the target up and down.
		if(_floatRange > 0)
		{
			// Sets y outright rather than adding to it, so the object swings between -_floatRange
			// and +_floatRange around its parent's origin.
			var newY = Mathf.Sin (_floatSpeed * Time.time) * _floatRange;
			var updatedTransform = _thisTransform.localPosition;
			updatedTransform.y = newY;
			_thisTransform.localPosition = updatedTransform;
		}
		
		//Rotate the target back and forth.
		if(_rotateRange > 0)
		{
			// The z tilt swings between -_rotateRange and +_rotateRange degrees.
			var newRot = Mathf.Sin (_rotateSpeed * Time.time) * _rotateRange;
			var updatedRot = _thisTransform.localEulerAngles;
			updatedRot.z = newRot;
			_thisTransform.localEulerAngles = updatedRot;
		}
	}
}
