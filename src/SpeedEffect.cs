/*
 * Switches this object's particle emitter on while the object tagged "Player" flies at or above
 * its _highSpeed, and off otherwise. Start finds that object and turns emission off first.
 */
using UnityEngine;

[ System.Serializable ]
public class SpeedEffect : UnityEngine.MonoBehaviour
{
	
	private UnityEngine.Transform _player;
	
	public void  Start (){
		this._player = GameObject.FindGameObjectWithTag ("Player").transform;
		this.particleEmitter.emit = false;
	}
	
	public void  Update (){
		if ((Player) this._player.GetComponent ( typeof(Player) ) )
		{
			// Equal speeds count as high, so emission is on when _flySpeed equals _highSpeed.
			if ( !( ((Player) this._player.GetComponent ( typeof(Player) ) )._flySpeed < ((Player) this._player.GetComponent ( typeof(Player) ) )._highSpeed ) ) this.particleEmitter.emit = true;
			else  this.particleEmitter.emit = false;
		}
	}
}
