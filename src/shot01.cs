/*
 * Drives one enemy bullet. Start aims it at HitRange plus a random offset, sets its velocity and
 * starts a coroutine that shows a three-point prediction line, hides it later and then destroys
 * the bullet. While the line is shown, Update casts a ray along it against the target layer, turns
 * the line red on a hit and uses getDirection to sort where the shot comes from relative to the
 * camera's view. Boss bullets are faster, spread wider and keep their line longer.
 */
using UnityEngine;
using System.Collections;

public class shot01 : MonoBehaviour {

	Vector3 target;
	Vector3 origin;
	LineRenderer PredictLine;
	RaycastHit hit;

	public bool lineDrawn;
	public bool hitLine;

	public GameObject bulletParent;
	
	public float angle;
	public float upperangle;

	private GameObject OVRCamera;

	public bool boss;

	/// <summary>
	/// Sector code set by getDirection: 0 ahead or no hit, 1 steeply above or below, 2 right, 3
	/// behind, 4 left.
	/// </summary>
	public int direction;

	// Use this for initialization
	void Start () {

		boss = GameObject.Find ("GameObject").GetComponent<EnemyGenerator> ().boss;

		bulletParent = GameObject.Find ("BulletParent");
		transform.parent = bulletParent.transform;


		GameObject player=GameObject.Find("HitRange");
		
		// origin is fixed at spawn, so the line and the ray start where the bullet was fired, not
		// where it is now.
		origin = transform.position;

		OVRCamera = GameObject.Find("OVRCameraController");


		float speed = 33f;
		if(boss){
			speed = 200f;
		}



		// Each offset axis is drawn from -range to range, so up to 0.5 units for normal shots and
		// 1.5 for the boss.
		float range = 0.5f;
		if(boss){
			range = 1.5f;
		}



		float x = Random.Range (-range, range);
		float y = Random.Range (-range, range);
		float z = Random.Range (-range, range);


		Vector3 difPos = new Vector3(x,y,z);

		target = player.transform.position + difPos;
		transform.LookAt (target);
		
		lineDrawn = true;
		
		PredictLine = GetComponent<LineRenderer> ();
		if(boss){
			StartCoroutine ("bossLine");
		}else{
			StartCoroutine ("Line");
		}
		
		// Velocity is set after LookAt so that forward already points at target.
		rigidbody.velocity = transform.forward * speed;
		
		
	}

	IEnumerator Line() {
			PredictLine.SetPosition (0, origin);
			PredictLine.SetPosition (1, target);
			// The third point carries the line past target by the same length again: origin
			// (0,0,0) and target (10,0,0) give (20,0,0).
			PredictLine.SetPosition (2, target + (target - origin));
		yield return new WaitForSeconds (5f);
		// With no vertices the line disappears; the bullet lasts 5 more seconds, 10 in all, while
		// a boss bullet lasts 12 + 16 = 28.
		PredictLine.SetVertexCount (0);
		lineDrawn = false;



		yield return new WaitForSeconds (5f);
		Destroy (this.gameObject);

	}

	IEnumerator bossLine() {
		PredictLine.SetPosition (0, origin);
		PredictLine.SetPosition (1, target);
		PredictLine.SetPosition (2, target + (target - origin));
		yield return new WaitForSeconds (12f);
		PredictLine.SetVertexCount (0);
		lineDrawn = false;
		
		
		
		yield return new WaitForSeconds (16f);
		Destroy (this.gameObject);
		
	}
	
	// Update is called once per frame
	void Update () {

		if (lineDrawn) {
				// 1 << NameToLayer makes a mask for the target layer alone, and the ray follows
				// the fixed predicted line with no length limit.
				if (Physics.Raycast (origin, (target - origin).normalized, Mathf.Infinity, 1 << LayerMask.NameToLayer ("target"))) {

						PredictLine.material = Resources.Load ("OriginalMat/predictRedMat") as Material;
						hitLine = true;
						getDirection();
				} else {

						PredictLine.material = Resources.Load ("OriginalMat/predictMat") as Material;
						hitLine = false;
						direction = 0;
				}
		}


	}

	void getDirection(){

		Vector3 cameraPosition = OVRCamera.transform.position;
		// difpos runs from the camera to the firing point, so the angles describe where the shot
		// comes from.
		Vector3 difpos = origin - cameraPosition;

		Vector3 forward = OVRCamera.transform.forward;

		Vector3 cross = Vector3.Cross (forward, difpos);



		// This is the elevation of difpos above or below the horizontal plane, from 0 to 90
		// degrees.
		upperangle = Vector3.Angle (new Vector3 (difpos.x, 0, difpos.z), difpos);
		
		// The sign of the horizontal angle comes from the y of forward cross difpos: positive is right.
		if (cross.y >= 0) {
			angle = Vector3.Angle (new Vector3 (forward.x, 0, forward.z), new Vector3 (difpos.x, 0, difpos.z));
		} 
		else {
			angle = -1*Vector3.Angle (new Vector3 (forward.x, 0, forward.z), new Vector3 (difpos.x, 0, difpos.z));
		}

		//get direction

		if (upperangle < 70) {

						// For example, an angle of 90 gives 2, -60 gives 4, 30 gives 0, and any
						// elevation of 70 or more gives 1.
						if (angle >= 45 && angle < 135) {
								direction = 2;
						} else if ((angle >= 135 && angle <= 180) || (angle <= -135 && angle >= -180)) {
								direction = 3;
						} else if (angle <= -45 && angle > -135) {
								direction = 4;
						} else {
								direction = 0;
						}
				} else {
						direction = 1;
				}

	}
}
