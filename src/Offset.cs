using UnityEngine;

public class Offset : MonoBehaviour {

	private Transform _player;
	private float _distance;
	
	// Use this for initialization
	void Start () {
		_player = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		_distance += .1f * Time.deltaTime;
		// Scrolls the texture along x at 0.1 units per second.
		renderer.material.mainTextureOffset = new Vector2 (_distance, 0);
	}
}
