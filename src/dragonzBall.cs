/*
 * At start, finds the object named "Player", keeps it in dragon, and makes physics ignore
 * collisions between its collider and this object's collider.
 */
using UnityEngine;

[ System.Serializable ]
public class dragonzBall : UnityEngine.MonoBehaviour
{
	
	public UnityEngine.GameObject dragon;
	public void  Start (){
		this.dragon = GameObject.Find ("Player");
		Physics.IgnoreCollision (this.collider, this.dragon.collider);
	}
}
