/*
 * Drives the Player component's target position from the mouse pointer every frame. The screen
 * maps onto a rectangle centred on the origin, with half-width _limitHorizontal and half-height
 * _limitVertical. The target is then clamped into that rectangle. Start seeds the target with the
 * current position, which fixes its z, and OnDrawGizmos draws the rectangle's outline in the
 * editor.
 */
using UnityEngine;

[ System.Serializable ]
public class ControlsMouse : UnityEngine.MonoBehaviour
{
	
	private UnityEngine.Transform _thisTransform;
	public System.Single _limitHorizontal;
	
		//  the ship horizontal distance to border of camera view
	public System.Single _limitVertical;
	
		//  the ship vertical distance to border of camera view
	
	public void  Start (){
		this._thisTransform = this.transform;
		((Player) this._thisTransform.GetComponent ( typeof(Player) ) )._targetPos = this._thisTransform.position;
	}
	
	/// <summary>
	/// Maps the pointer from -1..1 of the screen onto ±limit. The clamp that follows matters when
	/// the pointer is outside the window. For example, a pointer at 1.2 times the width gives
	/// (2.4-1)*limit = 1.4*limit, which is cut back to limit.
	/// </summary>
	public void  Update (){
		((Player) this._thisTransform.GetComponent ( typeof(Player) ) )._targetPos.x =  ( UnityEngine.Input.mousePosition.x / UnityEngine.Screen.width * 2 - 1 ) * this._limitHorizontal ;
		( (Player) this._thisTransform.GetComponent ( typeof(Player) ))._targetPos.y =  ( UnityEngine.Input.mousePosition.y / UnityEngine.Screen.height * 2 - 1 ) * this._limitVertical ;
		
		//  limiting movement area
		((Player) this._thisTransform.GetComponent ( typeof(Player) ))._targetPos.x =  Mathf.Clamp (  ( (Player) this._thisTransform.GetComponent ( typeof(Player) ))._targetPos.x, - this._limitHorizontal, this._limitHorizontal ) ;
		( (Player) this._thisTransform.GetComponent ( typeof(Player) ))._targetPos.y =  Mathf.Clamp (  ( (Player) this._thisTransform.GetComponent ( typeof(Player) ))._targetPos.y, - this._limitVertical, this._limitVertical ) ;
	}
	
	
	/// <summary>
	/// Draws the clamping rectangle at z = 0, one edge per call, so its size can be checked against
	/// the camera view.
	/// </summary>
	public void  OnDrawGizmos (){
		Gizmos.DrawLine (  new Vector3 ( - this._limitHorizontal, this._limitVertical, 0 ) ,  new Vector3 ( this._limitHorizontal, this._limitVertical, 0 )  );
		Gizmos.DrawLine (  new Vector3 ( this._limitHorizontal, this._limitVertical, 0 ) ,  new Vector3 ( this._limitHorizontal, - this._limitVertical, 0 )  );
		Gizmos.DrawLine (  new Vector3 ( this._limitHorizontal, - this._limitVertical, 0 ) ,  new Vector3 ( - this._limitHorizontal, - this._limitVertical, 0 )  );
		Gizmos.DrawLine (  new Vector3 ( - this._limitHorizontal, - this._limitVertical, 0 ) ,  new Vector3 ( - this._limitHorizontal, this._limitVertical, 0 )  );
	}
}
