/*
 * Draws the home screen with IMGUI: a title image, a central play button that loads the "Game"
 * scene, and a bottom button that opens DataCenter.fanPageURL. A flag shows a loading label once
 * play has been pressed.
 */
using UnityEngine;

[ System.Serializable ]
public class GUIControl_Home : UnityEngine.MonoBehaviour
{
	
	public UnityEngine.Texture2D gameTitle;
	public UnityEngine.GUIStyle playBtn;
	public UnityEngine.GUIStyle moreGamesBtn;
	public UnityEngine.GUIStyle textStyle;
	private System.Boolean enableLoadingText;
	public void  Start (){
		this.enableLoadingText = false;
	}
	
	public void  OnGUI (){
		 // The 256x128 title is centred horizontally, 96 pixels from the top.
		 Rect tPos = new Rect ( ( Screen.width / 2 ) - 128, 96, 256, 128 );
		GUI.Label ( tPos, this.gameTitle );
		 // The 128x128 play button is centred on the screen by offsetting half its size from the
		 // centre.
		 Rect myPos = new Rect ( ( Screen.width / 2 ) - 64, ( Screen.height / 2 ) - 64, 128, 128 );
		if ( GUI.Button ( myPos, string.Empty, this.playBtn ) )
		{
			this.enableLoadingText = true;
			Application.LoadLevel ("Game");
		}
		 // The loading label sits 82 pixels below the centre, just under the play button's bottom
		 // edge, which is 64 pixels below the centre.
		 Rect loadingPos = new Rect ( ( Screen.width / 2 ) - 128, ( Screen.height / 2 ) + 82, 256, 64 );
		if ( this.enableLoadingText )
		GUI.Label ( loadingPos, "NOW LOADING...", this.textStyle );
		// The 57-pixel-high button starts at height - 67, so its bottom edge sits 10 pixels above
		// the screen's bottom.
		Rect moreGamesPos = new Rect ( ( Screen.width / 2 ) - 64, Screen.height - 67, 128, 57 );
		if ( GUI.Button ( moreGamesPos, string.Empty, this.moreGamesBtn ) )
		Application.OpenURL (DataCenter.fanPageURL);
	}
}
