using UnityEngine;

public class TapToBreak : MonoBehaviour {

	public GameObject hitFX;
	public GameObject scoreVFX;

	private float lastSpawnTime;
	private float currentTime;
	private Vector3 hitPt;
	private Vector3 hitPtVFX;

	private RaycastHit hit;
	private int hitCounter;
	private float randomNumber;

		// Update is called once per frame
		void Update ()
		{
				if(DataCenter.gameStart){

				//mouse
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				if (Input.GetMouseButtonDown (0) && Physics.Raycast (ray, out hit, Mathf.Infinity)) {

						//it will allow the vfx appear on left or right of the hit position avoid the vfx to appear on the head
						randomNumber = Random.Range (-0.9f, 0.3f);
						hitPt = hit.point;
						hitPtVFX = new Vector3(hitPt.x + randomNumber, hitPt.y, -2);
		
						if (hit.collider.tag == "breakable" && DataCenter.enableBreak) {
								hit.collider.animation.Play ();
				
								currentTime = Time.time;
								// Hits closer together than DataCenter.hitIntervalTime play the
								// animation but deal no damage and give no score.
								if (currentTime - lastSpawnTime > DataCenter.hitIntervalTime) {
										Smash ();
										hitCounter ++;
										Instantiate (scoreVFX, hitPtVFX, transform.rotation);
										lastSpawnTime = currentTime;
								}
				
						}
			
				}
		}
		}
		public void Smash ()
		{

				// Works on the collider from the last raycast stored in the field hit, so it is
				// valid only after Update has filled it in.
				ObjectHP _hitController = (ObjectHP)hit.collider.GetComponent ("ObjectHP");

				if (_hitController == null)
						return;
		
				// reduce object's healthpoint
				if (_hitController.currentHealth > 0) {
						Instantiate (hitFX, hit.point, transform.rotation);
						_hitController.currentHealth -= DataCenter.damagePoint;
				
						//score wen hit object boy
						DataCenter.score += DataCenter.hitScore;
						DataCenter.hitCounter = hitCounter;
				}

				// Records the point of the hit that brought health to zero or below; ObjectHP puts
				// its explosion there.
				if (_hitController.currentHealth < 0 || _hitController.currentHealth  == 0)
						DataCenter.hitFinalPt = hitPt;

		}
}
