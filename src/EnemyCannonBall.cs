/*
 * Checks a cannon ball's height against the object named "Water" each frame. It spawns a splash
 * near the surface and destroys the ball once it sinks one unit below. Hitting the player or
 * another cannon ball explodes it instead.
 */
using UnityEngine;

[System.Serializable]

public class EnemyCannonBall : MonoBehaviour {
	
	
	public GameObject WaterSplashObject;
	public Transform explosionObject;
	
	private GameObject WaterObject;
	
	public Player Player;

	public GameObject GUI1;


	
	public virtual void Start () 
	{
		WaterObject = GameObject.Find("Water");
		
		

		this.Player = (Player)GameObject.Find("Player").GetComponent("Player");
	}
	
	public virtual void Update () {
	
		if (transform.position.y <= WaterObject.transform.position.y + 0.1f)
		{
			// The band is 0.1 units thick and is checked every frame, so a ball that stays in it
			// spawns a splash on each of those frames.
			if (transform.position.y > WaterObject.transform.position.y)
			{
				// If it is at the water surface, spawn a water splash effect
				Instantiate(WaterSplashObject, transform.position, Quaternion.identity);
			}
		}

		if (transform.position.y <= WaterObject.transform.position.y - 1)
		{
			Destroy(this.gameObject);
		}
		
	}
	
	public virtual void  OnCollisionEnter ( Collision collision ) {
		
		if(collision.collider.name == "Player" || (collision.collider.name == "CannonBall")){
			ContactPoint contact = collision.contacts[0]; 
			// Turns the effect so that its up axis follows the surface normal at the first contact
			// point.
			Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal); 
			Vector3 position = contact.point; 
			Instantiate(explosionObject, position, rotation); //spawn effect
				
		
			Destroy(this.gameObject);
		}

		
	}

}
