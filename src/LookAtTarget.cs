using UnityEngine;
using System.Collections;		//Neccessary to obtain the IEnumerator interface

public class LookAtTarget : MonoBehaviour
{
	// Private members
	private Transform _thisTransform;
	
	// Public members
	public Transform _targetTransform;
	public Vector3 _targetPosition = Vector3.zero;
	public bool flipLook;
	
	// Use this for initialization
	void Start () 
	{
		_thisTransform = transform; //Cache transform
	}
	
	// Update is called once per frame
	void Update () 
	{
		//If there is something defined to lookat.
		if (_targetTransform) this._thisTransform.LookAt(_targetTransform);
		else _thisTransform.LookAt(_targetPosition);
		
		//Flip the object 180 degrees to rotate the face the other way.
		if(flipLook) _thisTransform.Rotate(Vector3.up * 180, Space.Self);
	}
}
