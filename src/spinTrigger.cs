using UnityEngine;

public class spinTrigger : MonoBehaviour {
	public Player Player;		// reference to the player script
	
	// Use this for initialization
	void Start () {
		Player = GameObject.Find("Player").GetComponent("Player") as Player;
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Any collider entering the zone sets the flag, not only the player.
		Player.spinning = 1;
	}
}
