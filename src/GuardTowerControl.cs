/*
 * Runs a tower that, once Health drops to 0 or below, collapses every frame from then on. On the
 * first collapse frame it spawns a collapse effect and a broken copy, lowers the level's enemy
 * count and adds GoldValue to its gold. The tower keeps sinking at 1 unit per second with random
 * shake and spin. While it is above 3 units below the "Water" object, the broken copy rises. Once
 * it is below that depth, it is scheduled for destruction 3 s later.
 */
using UnityEngine;

[ System.Serializable ]
public class GuardTowerControl : UnityEngine.MonoBehaviour
{
	
	public System.Int32 Health;
	public System.Int32 GoldValue;
	public System.Int32 ShakeOnCollapse;
	
	public UnityEngine.GameObject CollapsedObject;
	public UnityEngine.GameObject CollapseEffect;
	public UnityEngine.Texture2D MapIcon;
	public LevelStatus LevelStatus;
	
	/// <summary>
	/// Direction sign for the x and z spin, chosen as +1 or -1 in Awake.
	/// </summary>
	private System.Int32 Veer;
	/// <summary>
	/// Set on the first collapse frame so the rewards and spawns happen once.
	/// </summary>
	private System.Boolean Destroyed;
	private System.Single IconPosX;
	private System.Single IconPosZ;
	private UnityEngine.GameObject PlayerShip;
	public  GuardTowerControl ()
	{
		this.Health = 100;
		this.GoldValue = 100;
		this.ShakeOnCollapse = 3;
		this.Veer = 1;
	}
	
	public void  Update (){
		if ( this.Health <= 0 ) // Destroy tower if hitpoints are < 0
		this.Collapse();
		this.PlayerShip = GameObject.Find ("Player");
	}
	
	public void  Collapse (){
		this.transform.Translate ( new Vector3 ( 0, -1, 0 ) * Time.deltaTime, Space.World ); // Slide the tower down towards the sea floor
		 // Each axis gets a random offset in ±ShakeOnCollapse/2 per second, which is ±1.5 with the
		 // default of 3.
		 this.transform.Translate ( new Vector3 ( ( Random.value - 0.5f ) * this.ShakeOnCollapse, ( Random.value - 0.5f ) * this.ShakeOnCollapse, ( Random.value - 0.5f ) * this.ShakeOnCollapse ) * Time.deltaTime, Space.World ); // Shake it along the way
		 // The x and z spin runs at 3..6 degrees per second, signed by Veer, while the y spin
		 // stays at 7 degrees per second.
		 this.transform.Rotate ( new Vector3 ( this.Veer * ( Random.value * 3 + 3 ), 7, this.Veer * ( Random.value * 3 + 3 ) ) * Time.deltaTime, Space.World ); // Rotate it along the way
		if ( !this.Destroyed ) // Create collapse effect
		{
			UnityEngine.Object.Instantiate ( this.CollapseEffect, this.transform.position, Quaternion.identity );
			// Overwrites the field with the spawned instance, so later frames move that copy
			// rather than the original reference.
			this.CollapsedObject = (GameObject) UnityEngine.Object.Instantiate ( this.CollapsedObject, this.transform.position, Quaternion.identity ); //Create a broken version of the object
			this.Destroyed = true;
			this.LevelStatus.EnemyCount--;
			this.LevelStatus.GoldCount += this.GoldValue;
		}
		// With the water at y = 0, a tower sinking from y = 5 passes -3 after about 8 s. Until
		// then the copy rises, and after that the destruction below is scheduled again on each
		// frame.
		if ( !( this.transform.position.y <= GameObject.Find ("Water").transform.position.y - 3 ) )
		this.CollapsedObject.transform.Translate ( new Vector3 ( 0, 1, 0 ) * Time.deltaTime, Space.World );
		if ( !( this.transform.position.y >= GameObject.Find ("Water").transform.position.y - 3 ) )
		UnityEngine.Object.Destroy ( this.gameObject, 3 );
	}
	
	public void  Awake (){
		if ( !( Random.value <= .5f ) )
		this.Veer = -1;
	}
}
