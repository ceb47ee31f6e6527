/*
 * When the object named Player enters this trigger, it sets Player.killSheep, adds 5 health, plays
 * the sound, then destroys itself 0.2 seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class sheepTrigger : MonoBehaviour {
	public Player Player;
	// Use this for initialization
	public void Start () {
		Player = (Player)GameObject.Find("Player").GetComponent("Player");
	}
	
	public IEnumerator OnTriggerEnter (Collider other) {
	
		if(other.collider.name == "Player")
		{	
			Player.killSheep = true;
			Player.Health +=5;
			Debug.Log("player hit sheep");
			audio.Play ();
			
			yield return new WaitForSeconds(0.2f);
			Destroy(gameObject);	
		}
	}
}
