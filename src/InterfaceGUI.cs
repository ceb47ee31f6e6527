/*
 * Draws the in-game HUD: a red health bar with a green bar over it scaled to current health, the
 * gold count from LevelStatus, and a sliding status label. Update turns the static Player.Health
 * and the gold count into strings. OnGUI slides the HUD in during the first second of the level
 * and moves the status label further up between 4 and 6 s.
 */
using UnityEngine;

[ System.Serializable ]
public class InterfaceGUI : UnityEngine.MonoBehaviour
{
	
	public UnityEngine.Texture2D HUDTexture;
	public UnityEngine.GUISkin mySkin;
	public UnityEngine.Texture2D StatusTexture;
	public UnityEngine.Texture2D HealthGreenTexture;
	
	private System.String GoldString;
	private System.String HealthString;
	private System.Single StatusPosY;
	private System.Single HUDPosX;
	private System.Single MaxHealth;
	public Player Player;
	private GameObject _Player;
	public LevelStatus LevelStatus;
	public  InterfaceGUI ()
	{
		this.HealthString = "0";
		// The HUD starts 70 pixels to the left and eases toward 0 during the first second.
		this.HUDPosX = -70;
	}
	
	public void  Start (){
		this.StatusPosY = UnityEngine.Screen.height / 6 - 70;
		this._Player = GameObject.Find ("Player");
		// global:: reaches the Player type's static Health past the field named Player. The value
		// at start becomes the full-bar reference.
		this.MaxHealth = global::Player.Health;
	}
	
	public void  Update (){
		// Updates only while the previous string parses to 0 or more, so once a negative health
		// has been shown the text stops changing.
		if ( int.Parse ( this.HealthString ) >= 0 ) this.HealthString = global::Player.Health.ToString ();
		this.GoldString = this.LevelStatus.GoldCount.ToString ();
	}
	
	public void  OnGUI (){
		if ( Time.timeSinceLevelLoad >= 1 )
		{
			if ( Time.timeSinceLevelLoad >= 4 )
			{
				// Between 4 and 6 s the label moves 1/16 of the remaining gap toward height/6 -
				// 180 on each OnGUI call. The speed therefore follows the call rate, not time.
				if ( !( Time.timeSinceLevelLoad >= 6 ) ) this.StatusPosY -= ( this.StatusPosY - ( UnityEngine.Screen.height / 6 - 180 ) ) / 16 ;
			}
		}
		else {
			// During the first second, each call closes 1/8 of the gap toward height/6, and
			// HUDPosX likewise loses 1/8 of its distance from 0.
			this.StatusPosY -= ( this.StatusPosY - UnityEngine.Screen.height / 6 ) / 8 ;
			this.HUDPosX -= this.HUDPosX / 8 ;
		}
		GUI.skin = this.mySkin;
		//Draw player health
		GUI.Box(  new Rect (  ( this.HUDPosX + 20 ), 200, 32, 200 ), string.Empty, "HealthBarRed" );
		// The green height is health / MaxHealth * 200, so 50 of 100 gives 100 pixels drawn from
		// the same top as the red bar.
		GUI.Box(  new Rect (  ( this.HUDPosX + 20 ), 200, 32, float.Parse ( this.HealthString ) / this.MaxHealth * 200 ), string.Empty, "HealthBarGreen" );
		GUI.Label ( new Rect( Screen.width * 0.27f, Screen.height * 0, 100, 20), GoldString);
		GUI.Label ( new Rect (Screen.width * 0.2f - 10, this.StatusPosY - 90, 512, 128), "Dont Forget To Rate Us" );
	}
}
