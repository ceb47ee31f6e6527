using UnityEngine;

public class Destroy : MonoBehaviour {

	//Destroy gameObjects past the player

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Removes the object once it is 20 units behind the origin on z.
		if(transform.position.z < -20){
			Destroy(this.gameObject);
		}
	}
}
