using UnityEngine;

public class ObjectHP : MonoBehaviour
{
	//this script is for the objects to have HP
		public GameObject ragdoll;
		public GameObject explosionCollider;
		public GameObject deadFX;

		public float currentHealth = 100;
		private float maxHP;
		

		// Use this for initialization
		void Start ()
		{
				// The starting health set in the inspector is kept as the maximum.
				maxHP = currentHealth;

				this.animation.wrapMode = WrapMode.Once;
				this.animation.Stop ();

		}

		// Update is called once per frame
		void Update ()
		{

				// Every live instance writes to this shared value each frame, so with several
				// objects the last one updated wins.
				DataCenter.updateHP = currentHealth;

				if (currentHealth <= 0) {		//die
						Instantiate (ragdoll, transform.position, transform.rotation);
			// The explosion appears at the last final-hit point recorded by TapToBreak, not at
			// this object, and it is destroyed after 0.05 seconds.
			GameObject explosionEffect = Instantiate (explosionCollider, DataCenter.hitFinalPt, transform.rotation) as GameObject;
			
						Destroy (gameObject);
						Destroy (explosionEffect, 0.05f);

			DataCenter.allDestroyed = true;
						
				}
		}



}
