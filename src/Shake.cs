/*
 * Jitters this object around its Start position while _shake counts down, then snaps it back.
 */
using UnityEngine;

[System.Serializable]

public class Shake : MonoBehaviour
{
	public Transform _thisTransform;
	internal Vector3 _initPos;
	
	public float _shake;
	
	
	public virtual void Start () 
	{
		_thisTransform=transform;
		_initPos=_thisTransform.position;
	}
	
	public virtual void Update () 
	{
		if(_shake>0)
		{
			Vector3 shakePos=_thisTransform.position;
			// The offset on each axis is up to ±0.1 × _shake: _shake 1 gives ±0.1, narrowing as it
			// decays.
			shakePos.x=_initPos.x+Random.Range(-_shake,_shake)*0.1f;
			_thisTransform.position=shakePos;
			shakePos=_thisTransform.position;
			shakePos.y=_initPos.y+Random.Range(-_shake,_shake)*0.1f;
			_thisTransform.position=shakePos;
			_shake-=Time.deltaTime;
			
		}else if(_shake!=0){
			
			_shake=0;
			_thisTransform.position=_initPos;
		}
	}
}
