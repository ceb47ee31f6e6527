using UnityEngine;
using System.Collections;		//Neccessary to obtain the IEnumerator interface

public class AnimateUVW : MonoBehaviour
{
	// Private members
	private Transform _thisTransform;
	private Transform _player;
	
	void Start()
	{
		_thisTransform = transform;
		_player = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	void Update()
	{
		//Update the wave speed based on the player speed
		renderer.material.SetVector("WaveSpeed", new Vector4(0, ((Player)_player.GetComponent (typeof(Player)))._flySpeed * 20, 0, ((Player)_player.GetComponent (typeof(Player)))._flySpeed * 20));
		
		//Update the UVW scrolling based on the player speed
		Vector2 updatedOffset = renderer.material.mainTextureOffset;
		// Scrolls the texture left by 0.0001 per unit of fly speed each frame; this depends on
		// frame rate because Time.deltaTime is not used.
		updatedOffset.x = updatedOffset.x - 0.0001f * ((Player)_player.GetComponent (typeof(Player)))._flySpeed;
		renderer.material.mainTextureOffset = updatedOffset;
	}
}
