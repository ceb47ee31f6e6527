using UnityEngine;

[System.Serializable]

[AddComponentMenu("Camera-Control/Smooth Look At")]

public class SmoothLookAt : MonoBehaviour 
{
	public Transform target;
	
	public float damping=6;
	
	public bool smooth=true;
	
	public virtual void  LateUpdate () 
	{
		if (target)
		{
			if (smooth)
			{
				// Look at and dampen the rotation
				Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
				// The Slerp fraction is frame time times damping, so higher damping turns faster.
				// At 60 fps with damping 6, each frame covers 10% of the remaining turn.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
			else
			{
				// Just lookat
				transform.LookAt(target);
			}
		}
	}
	
	// If Main Camera is under a RigidBody, remove the constraints to prevent camera from rotating in wierd directions
	public virtual void  Start () 
	{
		// Freezing rotation stops physics from turning the camera.
		if (rigidbody)
			rigidbody.freezeRotation = true;
	}
}
