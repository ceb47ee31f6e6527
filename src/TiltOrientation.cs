using UnityEngine;

public class TiltOrientation : MonoBehaviour {

		public double _horizontal = 0.01f;
		public double _vertical = 0.01f;
		private Vector3 _initRotation;
		
		void Start() {
				//store the initial rotation of this object
				this._initRotation = transform.eulerAngles;
		}
	
		// Update is called once per frame
		void Update () {

				//horizontal
				double x = this._initRotation.x - (Input.mousePosition.y * this._horizontal);
				transform.eulerAngles = new Vector3((float)x, transform.eulerAngles.y, transform.eulerAngles.z);
		
				//vertical
				double z = this._initRotation.y + (Input.mousePosition.x * this._vertical);
				transform.eulerAngles = new Vector3(transform.eulerAngles.x, (float)z, transform.eulerAngles.z);
		}
}
