/*
 * Spins the shield and shows PlayerCollider's shieldPoint from HitRange on a TextMesh. Each
 * EnemyBullet that hits it spawns an impact, is destroyed and takes one point off HitRange's
 * count. When the local copy is at zero, the shield spawns a break effect and destroys itself.
 */
using UnityEngine;

public class ShieldRotation : MonoBehaviour {

	public GameObject impact;

	//for shieldPoint
	public GameObject ShieldPointObj;
	public int shieldPoint;
	public GameObject HitRange;
	private TextMesh texmesh;

	public GameObject breakEffect;

	public bool broken;

	// Use this for initialization
	void Start () {
		texmesh = (TextMesh)ShieldPointObj.GetComponent ("TextMesh");
		HitRange = GameObject.Find ("HitRange");
		shieldPoint = HitRange.GetComponent<PlayerCollider> ().shieldPoint;
	}
	
	// Update is called once per frame
	void Update () {
		shieldPoint = HitRange.GetComponent<PlayerCollider> ().shieldPoint;
		transform.Rotate (new Vector3 (0f, 60.0f, 0f) * Time.deltaTime);
		texmesh.text = shieldPoint.ToString();

	}


	void OnCollisionEnter(Collision col){

		if(col.gameObject.CompareTag("EnemyBullet")){
			
			Instantiate(impact, col.transform.position, Quaternion.identity);
		
			Destroy (col.gameObject);

			// shieldPoint is the copy from the last Update, so the decrement is not seen here.
			// With 1 point left, the hit that takes it to 0 does not break the shield; the next
			// hit does.
			if(shieldPoint>0){
				HitRange.GetComponent<PlayerCollider> ().shieldPoint = shieldPoint -1;
			}
			if(shieldPoint <= 0){
				broken = true;
				texmesh.text = shieldPoint.ToString();
				sieldBreak();
			}

		}
	}

	void sieldBreak(){
		Instantiate (breakEffect, transform.position, Quaternion.identity);
		Destroy (this.gameObject);
	}
}
