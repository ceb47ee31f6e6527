/*
 * Destroys its GameObject timeOut seconds after Awake, optionally detaching children first. Invoke
 * finds DestroyNow by name.
 */
using UnityEngine;

[System.Serializable]

public class TimedObjectDestructor : MonoBehaviour
{
	public float timeOut=1;
	public bool detachChildren=false;
	
	public virtual void  Awake()
	{
		Invoke("DestroyNow", timeOut);
	}
	
	public virtual void  DestroyNow()
	{
		if (detachChildren) {
			transform.DetachChildren();
		}
		DestroyObject(gameObject);
	}
}
